using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;


namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the IFlightPlanValidationService
	/// </summary>
	public class FlightPlanValidationServiceFactory : WebServiceFactoryBase<NMServiceSoap>, IFlightPlanValidationServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web service specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public FlightPlanValidationServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns. No null or empty-URI check happens in this body itself.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>
		/// Creates the FlightPlanValidationClient
		/// </summary>
		/// <returns>FlightPlanValidationClient</returns>
		protected override ClientBase<NMServiceSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Keep in step with the NMServiceSoapClient cast in GetFlightPlanValidationService.
			// Any other type yields null there.
			return new NMServiceSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// ex must be non-null, because ! suppresses only the warning. The message goes as text
			// and the exception object is passed alongside it.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>
		/// Creates the FlightPlanValidationService
		/// </summary>
		/// <returns>IFlightPlanValidationService</returns>
		public IFlightPlanValidationService GetFlightPlanValidationService()
		{
			// A client of another type becomes null through as, and the service then wraps null.
			return new FlightPlanValidationService(CreateWebServiceClient() as NMServiceSoapClient);
		}
	}
}
