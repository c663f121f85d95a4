using SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the BraraFenUserService
	/// </summary>
	public class BraraFenUserServiceFactory : WebServiceFactoryBase<WebServiceCBUserSoap>, IBraraFenUserServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web service specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public BraraFenUserServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns the specification. The exceptions documented above are not thrown by
			// this body itself.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		/// Creates the BraraFenUserServiceClient
		/// </summary>
		/// <param name="binding">BasicHttpBinding</param>
		/// <param name="endpoint">EndpointAddress</param>
		/// <returns>BraraFenUserServiceClient</returns>
		protected override ClientBase<WebServiceCBUserSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must match the WebServiceCBUserSoapClient cast in GetBraraFenUserService. Any
			// other type makes that as cast yield null.
			return new WebServiceCBUserSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// A null ex throws NullReferenceException, because ! does not check. The logger is
			// looked up by GetType on each call, so a subclass logs under its own type.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>GetBraraFenUserService()
		/// Creates the BraraFenUserService
		/// </summary>
		/// <returns>IBraraFenUserService</returns>
		public IBraraFenUserService GetBraraFenUserService()
		{
			// If the client is not a WebServiceCBUserSoapClient, as yields null and the service
			// receives null.
			return new BraraFenUserService(CreateWebServiceClient() as WebServiceCBUserSoapClient);
		}
	}
}
