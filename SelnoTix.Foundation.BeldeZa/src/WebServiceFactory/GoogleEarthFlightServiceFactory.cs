using SelnoTix.Foundation.BeldeZa.GoogleEarthFlightServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the IGoogleEarthFlightService
	/// </summary>
	public class GoogleEarthFlightServiceFactory : WebServiceFactoryBase<GEFlightsSoap>, IGoogleEarthFlightServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web server specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public GoogleEarthFlightServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Only assigns the specification. The exceptions listed above do not come from this
			// body.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>CreateSpecificClient()
		/// Creates the GoogleEarthFlightServiceClient
		/// </summary>
		/// <returns>GoogleEarthFlightServiceClient</returns>
		protected override ClientBase<GEFlightsSoap> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must match the GEFlightsSoapClient cast in GetGoogleEarthFlightService, or that cast
			// yields null.
			return new GEFlightsSoapClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// A null ex throws NullReferenceException here. The logger comes from GetType, so
			// subclasses log under their own type.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>GetGoogleEarthFlightService()
		/// Creates the GoogleEarthFlightService
		/// </summary>
		/// <returns>IGoogleEarthFlightService</returns>
		public IGoogleEarthFlightService GetGoogleEarthFlightService()
		{
			// as gives null rather than an exception when the client is not a GEFlightsSoapClient.
			return new GoogleEarthFlightService(CreateWebServiceClient() as GEFlightsSoapClient);
		}
	}
}
