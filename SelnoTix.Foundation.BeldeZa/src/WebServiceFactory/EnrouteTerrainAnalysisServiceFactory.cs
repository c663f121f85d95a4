using SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceSpecification;
using SelnoTix.Utility.ASErrorHandling;
using ASInterfaces.UserInterfaces;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
	/// <summary>
	/// The Factory Class for the IEnrouteTerrainAnalysisService
	/// </summary>
	public class EnrouteTerrainAnalysisServiceFactory : WebServiceFactoryBase<EnrouteTerrainAnalysisServiceReference.IEnrouteTerrainAnalysisService>, IEnrouteTerrainAnalysisServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web server specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk to web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public EnrouteTerrainAnalysisServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Stored for later use. GetEnrouteTerrainAnalysisService reads UseUserAuthentication
			// from it on every call.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		/// Creates the EnrouteTerrainAnalysisServiceClient
		/// </summary>
		/// <param name="binding">BasicHttpBinding</param>
		/// <param name="endpoint">EndpointAddress</param>
		/// <returns>EnrouteTerrainAnalysisServiceClient</returns>
		protected override ClientBase<EnrouteTerrainAnalysisServiceReference.IEnrouteTerrainAnalysisService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Must match the EnrouteTerrainAnalysisServiceClient cast in
			// GetEnrouteTerrainAnalysisService, or that cast yields null.
			return new EnrouteTerrainAnalysisServiceClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// ex must be non-null. The logger comes from GetType, so subclasses log under their
			// own type.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>GetEnrouteTerrainAnalysisService()
		/// Creates the IEnrouteTerrainAnalysisService
		/// </summary>
		/// <returns>IEnrouteTerrainAnalysisService</returns>
		public Interfaces.IEnrouteTerrainAnalysisService GetEnrouteTerrainAnalysisService(IUser user)
		{
			// get the input web service client up front and set its credentials
			var etaServiceClient = CreateWebServiceClient() as EnrouteTerrainAnalysisServiceClient;

			// Credentials go on the client before the service receives it. WCF makes
			// ClientCredentials read-only once the client's channel factory has opened.
			if (this.WebServiceSpecification.UseUserAuthentication)
			{
				// A null user is accepted. The client is returned without user credentials and no
				// error is raised, unlike in GetFlightRegistrationService.
				if (user != null)
				{
					// user.UserName must be non-null. The ! does not guard a failed as cast, which
					// would throw NullReferenceException here.
					etaServiceClient!.ClientCredentials.UserName.UserName = user.UserName.UserName;
					etaServiceClient!.ClientCredentials.UserName.Password = user.Password;
				}
			}
			// now create the service passing in the client
			// then get the service
			return new EnrouteTerrainAnalysisService(etaServiceClient);
		}

	}
}
