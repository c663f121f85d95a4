/*
 * Plain data for one cruise profile, with the same levels, weights, ISA points and performance
 * rows as a climb profile, plus weight limits and an index.
 */
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.UIUtilities.AircraftViewer.WeightLimits;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftViewerCruiseProfileData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<AircraftdataFlightlevel> FlightLevels { get; set; }
        public List<AircraftdataWeight> Weights { get; set; }
        public List<AircraftdataISAPoint> ISAPoints { get; set; }
        public List<AircraftViewerCruisePerformanceData> PerformanceData { get; set; }
        public AircraftViewerWeightLimitsData WeightLimits { get; set; }
        public int CruiseIndex { get; set; }

        /// <summary>
        /// Leaves every list and WeightLimits null; callers must assign them before use.
        /// </summary>
        public AircraftViewerCruiseProfileData()
        {
        }
    }
}
