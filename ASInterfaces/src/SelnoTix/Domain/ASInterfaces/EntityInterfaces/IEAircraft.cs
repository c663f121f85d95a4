/*
 * Pairs an aircraft's fixed data with a factory for per-flight state. Most members are read-only,
 * and OperationalCost is the only settable one.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// An aircraft of the user: type, ATC data, fuel figures and its state for a flight.
    /// </summary>
    public interface IEAircraft
    {
        string Name { get; }
        string TailNumber { get; }
        IEAircraftType Type { get; }
        IEAircraftATCInfo ATCInfo { get; }
        ICollection<string> AircraftCode42Settings { get; }
        ASMass AlternateApproachFuel { get; }
        ASMass DestApproachFuel { get; }
        ASMass MinAlternateFuel { get; }
        double OperationalCost { get; set; }
        double SpeedDeviation { get; }
        double FuelBurnDeviation { get; }
        IEAircraftFMS FMS { get; }
        bool ShouldPrintSingleEngineOpsReport { get; }
        bool UseEnRouteAlternate { get; }
        bool DisableAutomaticETOPSAddFuel { get; }
        IEAircraftState CreateStateObject();
        /// <summary>
        /// Takes a flight level and returns the cruise speed as an int, so callers get a whole
        /// number with no unit type, unlike the ASMass fuel members.
        /// </summary>
        int GetCruiseSpeed(int flightLevel);
        /// <summary>
        /// Template text comes as five line sequences: top, nav and end text, plus top and end text
        /// for RCF.
        /// </summary>
        IEnumerable<string> TemplateTopText { get; }
        IEnumerable<string> TemplateNavText { get; }
        IEnumerable<string> TemplateEndText { get; }
        IEnumerable<string> TemplateRcfTopText { get; }
        IEnumerable<string> TemplateRcfEndText { get; }
        string RouteType { get; }
    }
}
