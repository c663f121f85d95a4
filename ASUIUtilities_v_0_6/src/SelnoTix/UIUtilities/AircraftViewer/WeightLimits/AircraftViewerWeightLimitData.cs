/*
 * One weight limitation for an ISA deviation and a flight level; every property can be set and
 * starts unset.
 */
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.WeightLimits
{
    public class AircraftViewerWeightLimitData
    {
        public int IsaDeviation { get; set; }
        public AircraftdataFlightlevel Flightlevel { get; set; }
        public AircraftdataWeight WeightLimitation { get; set; }
    }
}
