using SelnoTix.Foundation.BeldeZa.ErrorFeedbackServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the ErrorFeedbackService
	/// </summary>
	public class ErrorFeedbackServiceFactory : WebServiceFactoryBase<ErrorFeedbackSoap>, IErrorFeedbackServiceFactory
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
		public ErrorFeedbackServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns the specification. No null or empty-URI check is made in this body.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>
		/// Creates the ErrorFeedbackSoapClient
		/// </summary>
		/// <param name="binding"></param>
		/// <param name="endpoint"></param>
		/// <returns>ErrorFeedbackSoapClient</returns>
		protected override ClientBase<ErrorFeedbackSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must stay in step with the ErrorFeedbackSoapClient cast in GetErrorFeedbackService.
			// A mismatch yields null there.
			return new ErrorFeedbackSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// A null ex throws NullReferenceException here. The full ToString, with the stack
			// trace, goes out at Debug level.
			s_Log.Debug(ex!.ToString());
		}

		/// <summary>
		/// Creates the ErrorFeedbackService
		/// </summary>
		/// <returns>IErrorFeedbackService</returns>
		public IErrorFeedbackService GetErrorFeedbackService()
		{
			// as gives null for any other client type, and the service is then built around null.
			return new ErrorFeedbackService(CreateWebServiceClient() as ErrorFeedbackSoapClient);
		}
	}
}
