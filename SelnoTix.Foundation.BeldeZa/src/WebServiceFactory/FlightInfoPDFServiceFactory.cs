using SelnoTix.Foundation.BeldeZa.FlightInfoPDFServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the FlightInfoPDFService
	/// </summary>
	public class FlightInfoPDFServiceFactory : WebServiceFactoryBase<FltInfoPdf_WSSoap>, IFlightInfoPDFServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web server specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public FlightInfoPDFServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns. The exceptions listed above do not originate in this body.
			WebServiceSpecification = webServiceSpecification;
		}


		/// <summary>
		/// Creates the FltInfoPdf_WSSoapClient
		/// </summary>
		/// <returns>FltInfoPdf_WSSoapClient</returns>
		protected override ClientBase<FltInfoPdf_WSSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must match the FltInfoPdf_WSSoapClient cast in GetFlightInfoPDFService, or that cast
			// yields null.
			return new FltInfoPdf_WSSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// ex must be non-null, because ! does not check. The logger is resolved by GetType, so
			// subclasses log under their own type.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>
		/// Creates the FlightInfoPDFService
		/// </summary>
		/// <returns>IFlightInfoPDFService</returns>
		public IFlightInfoPDFService GetFlightInfoPDFService()
		{
			// A client of any other type becomes null through as, without an exception.
			return new FlightInfoPDFService(CreateWebServiceClient() as FltInfoPdf_WSSoapClient);
		}
	}
}
