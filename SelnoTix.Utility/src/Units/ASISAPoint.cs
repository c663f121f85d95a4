using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.Utility.ASUnits
{
    /// <summary>A flight level with a deviation from the ISA temperature (degrees C).</summary>
    public class ASISAPoint
    {
        public ASISAPoint(ASFlightLevel flightLevel, int temperatureDeriviation)
        {
            FlightLevel = flightLevel;
            TemperatureDeriviation = temperatureDeriviation;
        }

        public ASFlightLevel FlightLevel { get; }
        public int TemperatureDeriviation { get; }
    }
}
