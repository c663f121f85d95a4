/*
 * A named set of weight-limit entries with their flight levels and ISA points.
 */
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.WeightLimits
{
    public class AircraftViewerWeightLimitsData
    {
        public AircraftViewerWeightLimitsData()
        {
            // Only WeightLimitData is created here; FlightLevels and ISAPoints stay null until
            // they are assigned.
            WeightLimitData = new List<AircraftViewerWeightLimitData>();

        }
        public int Id { get; set; }
        public string Name { get; set; }
        public List<AircraftdataFlightlevel> FlightLevels { get; set; }
        public List<AircraftdataISAPoint> ISAPoints { get; set; }
        public List<AircraftViewerWeightLimitData> WeightLimitData { get; set; }

    }
}
