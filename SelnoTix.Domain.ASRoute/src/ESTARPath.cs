namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Represents a higher level STAR path.
    /// Used for flight specific calculations
    /// </summary>
    public class ESTARPath : EAirportTransitionPath
    {
        /// <summary>
        /// Creates a new ESTARPath instance
        /// </summary>
        /// <param name="flightBase">Reference to flightBase</param>
        /// <param name="pred">Reference to predecessor RoutePart of the path</param>
        /// <param name="succ">Reference to successor RoutePart of the path</param>
        public ESTARPath(EFlightRoute flightBase, ERoutePath pred, EAirportRoutePart succ) :
            base(flightBase, pred, succ)
        {
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <returns></returns>
        protected override bool assert()
        {
            // Adds no checks. The constructor's types fix the predecessor as a route path and the
            // successor as an airport part.
            return base.assert();
        }
    }
}
