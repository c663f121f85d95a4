namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Represents a higher level SID path.
    /// Used for flight specific calculations.
    /// </summary>
    public class ESIDPath : EAirportTransitionPath
    {
        /// <summary>
        /// Creates a new ESIDPath instance
        /// </summary>
        /// <param name="flightBase">Reference to flightBase</param>
        /// <param name="pred">Reference to predecessor RoutePart of the path</param>
        /// <param name="succ">Reference to successor RoutePart of the path</param>
        public ESIDPath(EFlightRoute flightBase, EAirportRoutePart pred, ERoutePath succ) :
            base(flightBase, pred, succ)
        {
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <returns></returns>
        protected override bool assert()
        {
            // Adds no checks. The constructor's types fix the predecessor as an airport part and
            // the successor as a route path.
            return base.assert();
        }
    }
}
