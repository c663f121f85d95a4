using SelnoTix.Foundation.BeldeZa.FlightRegistrationServiceReference;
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
	/// The Factory Class for the IFlightRegistrationService
	/// </summary>
	public class FlightRegistrationServiceFactory : WebServiceFactoryBase<FlightRegistrationServiceReference.IFlightRegistrationService>, IFlightRegistrationServiceFactory
	{
		/// <summary>
		/// Class constructor.  Takes a web service specification containing all properties to talk to service.
		/// </summary>
		/// <param name="webServiceSpecification">All of the required properties to talk with web service</param>
		/// <exception cref="ArgumentNullException">webServiceSpecification is null</exception>
		/// <exception cref="ArgumentException">webServiceSpecification.ServiceEndpointUri is empty</exception>
		public FlightRegistrationServiceFactory(WebServiceSpecification.WebServiceSpecification webServiceSpecification)
		{
			// Stored for later use. GetFlightRegistrationService reads UseUserAuthentication from
			// it on each call.
			WebServiceSpecification = webServiceSpecification;
		}

		/// <summary>CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		/// Creates the FlightRegistrationServiceClient
		/// </summary>
		/// <param name="binding">BasicHttpBinding</param>
		/// <param name="endpoint">EndpointAddress</param>
		/// <returns>FlightRegistrationServiceClient</returns>
		protected override ClientBase<FlightRegistrationServiceReference.IFlightRegistrationService> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint)
		{
			// Keep in step with the FlightRegistrationServiceClient cast in
			// GetFlightRegistrationService. Any other type yields null there.
			return new FlightRegistrationServiceClient(binding, endpoint);
		}

		/// <summary>WriteExceptionToLog(Exception ex)
		/// Writes the exception to log file
		/// </summary>
		/// <param name="ex">Exception</param>
		protected override void WriteExceptionToLog(Exception? ex)
		{
			// A null ex throws NullReferenceException despite the !. The message is passed as text
			// and the exception object alongside it.
			ASLogManager.Instance.GetLogger(GetType()).CriticalError(ex!.Message, ex);
		}

		/// <summary>GetFlightRegistrationService(IUser user)
		/// Creates the IFlightRegistrationService
		/// </summary>
		/// <param name="user">IUser describes the user's authentication</param>
		/// <returns>IFlightRegistrationService</returns>
		public Interfaces.IFlightRegistrationService GetFlightRegistrationService(IUser user)
		{
			// get the input web service client up front and set its credentials
			var theClient = CreateWebServiceClient() as FlightRegistrationServiceClient;

			// Credentials must be set before the service gets the client. WCF makes
			// ClientCredentials read-only once the channel factory opens.
			if (WebServiceSpecification.UseUserAuthentication)
			{
				// With UseUserAuthentication on, user, user.UserName and theClient must all be
				// non-null, or this throws NullReferenceException.
				// GetEnrouteTerrainAnalysisService instead skips a null user.
				theClient!.ClientCredentials.UserName.UserName = user.UserName.UserName;
				theClient!.ClientCredentials.UserName.Password = user.Password;
			}
			// now create the service passing in the client
			// then get the service
			return new FlightRegistrationService(theClient);
		}

	}
}
