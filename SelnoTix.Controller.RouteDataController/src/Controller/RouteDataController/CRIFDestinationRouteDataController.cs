using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.Ressources;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Controller.RouteDataController
{
	/// <summary>
	/// Class to manage the rif alternat prepare request
	/// </summary>
	public class CRIFDestinationRouteDataController : CDestinationRouteDataController
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="CRIFDestinationRouteDataController"/> class.
		/// </summary>
		/// <param name="user">The user interface.</param>
		/// <param name="settings">The settings from the DLL.</param>
		public CRIFDestinationRouteDataController(IUser user, CFlightDataController flightDataController,
												  Business.Configuration.Model.FeaturesSettings settings)
										  : base(user, flightDataController, settings)
		{
		}

        /// <summary>
        /// Overrides the base default, so this controller always starts on the procedure tab at
        /// index 1, whatever the user, flight data or settings.
        /// </summary>
        public override int GetDefaultProcedureTabIndex()
        {
            // The index is a fixed number and is not looked up by name, so it must be updated if
            // the order of the procedure tabs changes.
            return 1;
        }

        /// <summary>
        /// Returns a string representation of the destination for the user.
        /// </summary>
        /// <value>
        /// The where do the destinations go to?
        /// </value>
        public override string WhereDoTheRoutesGoTo => Strings.Flight_RIFAlternate_FriendlyName;
	}

}
