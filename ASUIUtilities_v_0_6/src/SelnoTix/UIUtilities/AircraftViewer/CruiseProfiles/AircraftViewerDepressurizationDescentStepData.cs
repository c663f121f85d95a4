/*
 * Fixed pairing of a flight level with a duration in minutes for one descent step; the objects it
 * points to can still be changed.
 */
using SelnoTix.UIUtilities.AircraftViewer.Utilities;

namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    public class AircraftViewerDepressurizationDescentStepData
    {
        public AircraftdataFlightlevel FlightLevel { get; }
        public AircraftdataDurationInMinutes TimeInMinutes { get; }

        public AircraftViewerDepressurizationDescentStepData(AircraftdataFlightlevel flightLevel, AircraftdataDurationInMinutes timeInMinutes)
        {
            FlightLevel = flightLevel;
            TimeInMinutes = timeInMinutes;
        }
    }
}
