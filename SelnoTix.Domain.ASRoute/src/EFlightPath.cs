using System.Collections.Generic;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Represents a higher level "flight" path.
    /// Used for flight specific calculations
    /// </summary>
    public class EFlightPath : EInflightPath
    {
        /// <summary>
        /// List of navigation and mappoint items which make up this flight path
        /// ordered as they appear in the route on the ground
        /// </summary>
        private List<EInflightNode> m_NodeSequence = new List<EInflightNode>();

        /// <summary>
        /// Creates a new FlightPath instance
        /// </summary>
        /// <param name="flightBase">Reference to flightBase</param>
        /// <param name="pred">Reference to predecessor RoutePart of the path</param>
        /// <param name="succ">Reference to successor RoutePart of the path</param>
        public EFlightPath(EFlightRoute flightBase, ERoutePart pred, ERoutePart succ) : base(flightBase, pred, succ)
        {
        }

        /// <summary>
        /// Holds the ordered sequence of navigation and mappoint items which make up this flight path
        /// </summary>
        public List<EInflightNode> NodeSequence
        {
            // Returns the live list rather than a copy, so changes made by callers affect this
            // path and its assert.
            get { return m_NodeSequence; }
        }

        /// <summary>
        /// Asserts the consistency of this part
        /// </summary>
        /// <returns></returns>
        protected override bool assert()
        {
            // A null sequence fails the check. An empty sequence passes whenever the base check
            // passes.
            if (base.assert() && m_NodeSequence != null)
            {
                foreach (var node in m_NodeSequence)
                {
                    // Stops at the first null node or the first node whose Assert(false) fails,
                    // and fails the whole path.
                    if (node == null || !node.Assert(false))
                        return false;
                }

                return true;
            }
            return false;
        }
    }
}
