using System;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// A part of a flight route (an airport, a node or a path between parts)
    /// </summary>
    public abstract class ERoutePart
    {
        /// <summary>
        /// Creates a new RoutePart instance
        /// </summary>
        /// <param name="flightBase">Reference to the route the part belongs to</param>
        protected ERoutePart(EFlightRoute flightBase)
        {
            FlightBase = flightBase;
        }

        /// <summary>
        /// The route the part belongs to
        /// </summary>
        public EFlightRoute FlightBase { get; }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <param name="throwOnFailure">An inconsistent part throws instead of returning false</param>
        public bool Assert(bool throwOnFailure)
        {
            if (assert())
                return true;
            if (throwOnFailure)
                throw new InvalidOperationException(GetType().Name + " is not consistent");
            return false;
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        protected virtual bool assert()
        {
            return FlightBase != null;
        }
    }

    /// <summary>
    /// Represents a path between two route parts
    /// </summary>
    public abstract class ERoutePath : ERoutePart
    {
        protected ERoutePath(EFlightRoute flightBase, ERoutePart pred, ERoutePart succ) : base(flightBase)
        {
            Predecessor = pred;
            Successor = succ;
        }

        public ERoutePart Predecessor { get; }

        public ERoutePart Successor { get; }

        /// <summary>
        /// Both ends must exist and belong to the same route as the path
        /// </summary>
        protected override bool assert()
        {
            return base.assert() && Predecessor != null && Successor != null &&
                   Predecessor.FlightBase == FlightBase && Successor.FlightBase == FlightBase;
        }
    }
}
