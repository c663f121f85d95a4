namespace SelnoTix.Controller.FlightDataController
{
    public partial class CFlightDataController
    {
        /// <summary>
        /// The account's "compulsory alternate" and "route to alternate mandatory" rules (stam data
        /// codes CP and CO): the planning guide warns when leaving Flight Data without ALT1, and
        /// when leaving Route with an alternate that has no route.
        /// </summary>
        public bool UseCompulsaryAlternate { get; set; }

        public bool UseCompulsaryAlternateRoute { get; set; }
    }
}
