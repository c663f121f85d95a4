using SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the CustomerCodeService
	/// </summary>
	public class CustomerCodeServiceFactory : WebServiceFactoryBase<CustomerCodeServiceSoap>, ICustomerCodeServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web server specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public CustomerCodeServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns the specification. The documented exceptions are not raised by this
			// body.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>CreateSpecificClient()
		/// Creates the CustomerCodeServiceClient
		/// </summary>
		/// <returns>CustomerCodeServiceClient</returns>
		protected override ClientBase<CustomerCodeServiceSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must stay the type GetCustomerCodeService casts to. Any other type turns into null
			// at that as cast.
			return new CustomerCodeServiceSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// A null ex throws NullReferenceException despite the !. The full ToString, with the
			// stack trace, is written at Debug level.
			ASLogManager.Instance.GetLogger(typeof(GenerateRouteServiceFactory)).Debug(ex!.ToString());
		}

		/// <summary>GetCustomerCodeService()
		/// Creates the CustomerCodeService
		/// </summary>
		/// <returns>ICustomerCodeService</returns>
		public ICustomerCodeService GetCustomerCodeService()
		{
			// When the client is not a CustomerCodeServiceSoapClient, as yields null and the
			// service wraps null.
			return new CustomerCodeService(CreateWebServiceClient() as CustomerCodeServiceSoapClient);
		}
	}
}
