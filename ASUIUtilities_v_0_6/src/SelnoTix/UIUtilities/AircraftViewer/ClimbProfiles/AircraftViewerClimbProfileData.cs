/*
 * Plain data for one climb profile; the view models group PerformanceData by ISA deviation and
 * weight, and edit these lists and items in place.
 */
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles
{
    public class AircraftViewerClimbProfileData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<AircraftdataFlightlevel> FlightLevels { get; set; }
        public List<AircraftdataWeight> Weights { get; set; }
        public List<AircraftdataISAPoint> ISAPoints { get; set; }
        public List<AircraftViewerClimbPerformanceData> PerformanceData { get; set; }
    }
}
