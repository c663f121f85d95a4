/*
 * One holding table row: a flight level with its fuel flow.
 */
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles
{
    public class AircraftViewerHoldingPerformanceData
    {
        public AircraftdataFlightlevel Flightlevel { get; set; }
        public AircraftdataWeight FuelFlow { get; set; }
    }
}
