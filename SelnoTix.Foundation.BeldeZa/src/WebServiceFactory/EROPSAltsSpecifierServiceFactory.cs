using SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the EROPSAltsSpecifierServiceFactory
	/// </summary>
	public class EROPSAltsSpecifierServiceFactory : WebServiceFactoryBase<WebServiceEROPSAltsSpecifierSoap>, IEROPSAltsSpecifierServiceFactory
	{
		/// <summary>
		/// A static Log object
		/// </summary>
		public static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(ErrorFeedbackServiceFactory));

		/// <summary>
		/// Class constructor.  Takes a web server specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public EROPSAltsSpecifierServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns. The documented exceptions are not thrown by this body itself.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>
		/// Creates the WebServiceEROPSAltsSpecifierSoapClient
		/// </summary>
		/// <param name="binding"></param>
		/// <param name="endpoint"></param>
		/// <returns>WebServiceEROPSAltsSpecifierSoapClient</returns>
		protected override ClientBase<WebServiceEROPSAltsSpecifierSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Keep this the type GetEROPSAltsSpecifierService casts to. A different type reaches
			// that method as null.
			return new WebServiceEROPSAltsSpecifierSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// The ! only silences the compiler, so a null ex throws NullReferenceException.
			// ToString includes the stack trace and inner exceptions, logged at Debug level.
			s_Log.Debug(ex!.ToString());
		}

		/// <summary>
		/// Creates the EROPSAltsSpecifierService
		/// </summary>
		/// <returns>IEROPSAltsSpecifierService</returns>
		public IEROPSAltsSpecifierService GetEROPSAltsSpecifierService()
		{
			// as yields null rather than throwing when the client is not a
			// WebServiceEROPSAltsSpecifierSoapClient.
			return new EROPSAltsSpecifierService(CreateWebServiceClient() as WebServiceEROPSAltsSpecifierSoapClient);
		}
	}
}
