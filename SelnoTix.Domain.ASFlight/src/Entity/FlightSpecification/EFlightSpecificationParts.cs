using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    /// <summary>A value passed through the calculation unchanged (FLT "PT-key;value").</summary>
    public class EPassThroughData : IEPassThroughData
    {
        public EPassThroughData(string key, string value)
        {
            KeyName = key;
            Value = value;
        }

        public string KeyName { get; }
        public string Value { get; }
    }

    /// <summary>
    /// The next leg a flight's fuel plans for: the next-leg lines of the FLT file (in the layout
    /// NextLegDataFormat names) and the next leg's minimum required and actual fuel.
    /// </summary>
    public class EFLTNextLegFlightSpecification
    {
        public EFLTNextLegFlightSpecification(List<string> nextLegData, ASMass nextLegDestMinReqFuel, ASMass nextLegDestActFuel)
        {
            NextLegData = nextLegData;
            NextLegDestMinReqFuel = nextLegDestMinReqFuel;
            NextLegDestActFuel = nextLegDestActFuel;
        }

        public List<string> NextLegData { get; }
        public string NextLegDataFormat { get; set; } = "";
        public ASMass NextLegDestMinReqFuel { get; }
        public ASMass NextLegDestActFuel { get; }
    }

    /// <summary>
    /// The contingency fuel percentages of the flight's legs (departure-destination, the same with
    /// an en-route alternate, destination-alternate) and whether an en-route alternate is required.
    /// </summary>
    public class ContingencyFuelSettings
    {
        public int ContingencyFuelDepDestPercentage { get; set; }
        public int ContingencyFuelDepDestIfERAEnabledPercentage { get; set; }
        public int ContingencyFuelDestAltPercentage { get; set; }
        public bool IsERAAirportRequired { get; set; }
        public bool HaveSettingsBeenInitialized { get; set; }
    }
}
