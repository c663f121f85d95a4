namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Represents a path flown between route parts
    /// </summary>
    public class EInflightPath : ERoutePath
    {
        /// <summary>
        /// Creates a new EInflightPath instance
        /// </summary>
        /// <param name="flightBase">Reference to flightBase</param>
        /// <param name="pred">Reference to predecessor RoutePart of the path</param>
        /// <param name="succ">Reference to successor RoutePart of the path</param>
        protected EInflightPath(EFlightRoute flightBase, ERoutePart pred, ERoutePart succ) :
            base(flightBase, pred, succ)
        {
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <returns></returns>
        protected override bool assert()
        {
            // Adds only the base check. The constructor is protected, so instances exist only
            // through derived types.
            return base.assert();
        }
    }
}
