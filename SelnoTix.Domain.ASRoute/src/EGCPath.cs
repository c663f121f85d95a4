
namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Represents a great circle path between two airports
    /// </summary>
    public class EGCPath : EInflightPath
    {
        /// <summary>
        /// Creates a new EGCPath instance
        /// </summary>
        /// <param name="flightBase">Reference to flightBase</param>
        /// <param name="adep">Reference to departure airport RoutePart of the path</param>
        /// <param name="dest">Reference to destination airport RoutePart of the path</param>
        public EGCPath(EFlightRoute flightBase, EAirportRoutePart adep, EAirportRoutePart dest) :
            base(flightBase, adep, dest)
        {
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <returns></returns>
        protected override bool assert()
        {
            // The result is always that of base.assert(). Both ends are already constrained to
            // airport parts by the constructor's parameter types.
            if (base.assert())
            {
                return true;
            }

            return false;
        }
    }
}
