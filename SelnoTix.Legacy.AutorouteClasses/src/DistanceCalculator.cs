/*
 * An abstract base for distance calculators, with a factory that picks the implementation from the
 * start data's CalcMethod. Subclasses fill in distances for a single segment or for a whole
 * dictionary of segments.
 */
using System.Collections.Generic;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public abstract class DistanceCalculator
    {
        #region Public methods
        /// <summary>
        /// Null start data and every method except CALVELIA lead to a GCDistanceCalculator. For
        /// example, CalcMethod Distance and null input both give GCDistanceCalculator, while
        /// CALVELIA gets a calculator that is handed the start data.
        /// </summary>
        public static DistanceCalculator GetDistanceCalculator(clsAutorouteStartData AutorouteStartData)
        {
            if ((AutorouteStartData != null) && (AutorouteStartData.CalcMethod == AutorouteCalcMethod.Distance))
            {
                return new GCDistanceCalculator();
            }
            else if ((AutorouteStartData != null) && (AutorouteStartData.CalcMethod == AutorouteCalcMethod.CALVELIA))
            {
                // CALVELIA is the only method that needs the start data passed to its calculator.
                return new CALVELIADistanceCalculator(AutorouteStartData);
            }
            else
            {
                return new GCDistanceCalculator();
            }
        }

        public abstract void CalcDist(clsAutoRouteSegment ARSegment, bool AllowCalculatingAllSegments = false);

        public abstract void CalcDist(Dictionary<string, clsAutoRouteSegment> ARSegmentList, bool AllowCalculatingAllSegments = false);
        #endregion
    }
}
