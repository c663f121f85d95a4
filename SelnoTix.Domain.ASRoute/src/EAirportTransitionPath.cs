namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Represents airport transitions (SIDs and STARs)
    /// </summary>
    public class EAirportTransitionPath : ERoutePath
    {
        /// <summary>
        /// Creates a new AirportTransitionPath instance
        /// </summary>
        /// <param name="flightBase">Reference to flightBase</param>
        /// <param name="pred">Reference to predecessor RoutePart of the path</param>
        /// <param name="succ">Reference to successor RoutePart of the path</param>
        protected EAirportTransitionPath(EFlightRoute flightBase, ERoutePart pred, ERoutePart succ) :
            base(flightBase, pred, succ)
        {
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <returns></returns>
        protected override bool assert()
        {
            // Adds no checks of its own. SID and STAR paths both rely on this, so their
            // consistency is exactly what the base assert checks.
            return base.assert();
        }
    }
}
