/*
 * Plain data for one descent profile: its identity, its flight levels and its performance rows,
 * which view models bind to and edit in place.
 */
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.DescentProfiles
{
    public class AircraftViewerDescentProfileData
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public List<AircraftdataFlightlevel> FlightLevels { get; set; }

        public List<AircraftViewerDescentPerformanceData> PerformanceData { get; set; }
    }
}
