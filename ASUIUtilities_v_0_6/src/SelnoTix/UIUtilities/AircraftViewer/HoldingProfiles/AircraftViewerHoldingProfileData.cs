/*
 * Plain data for a holding profile: identity, flight levels, rows, and the basic mass with its
 * fuel deviation per 1000 mass units.
 */
using System.Collections.Generic;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles
{
    public class AircraftViewerHoldingProfileData
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public List<AircraftdataFlightlevel> FlightLevels { get; set; }

        public List<AircraftViewerHoldingPerformanceData> PerformanceData { get; set; }

        public ASMass HoldingBasicMass { get; set; }

        public ASMass FuelDeviationPer1000MassUnits { get; set; }
    }
}
