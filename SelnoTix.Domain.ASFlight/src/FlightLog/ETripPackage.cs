using System.Linq;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// The times and fuel figures of a calculated trip.
    /// </summary>
    public class ETripPackage
    {
        public ETimePackage TimePackage { get; set; } = new ETimePackage();
        public EFuelPackage FuelPackage { get; set; } = new EFuelPackage();
    }

    /// <summary>Flight times to the destination and the alternates, and taxi time.</summary>
    public class ETimePackage
    {
        public ASTime DestinationTime { get; set; }
        public ASTime Alternate1Time { get; set; }
        public ASTime Alternate2Time { get; set; }
        public ASTime TaxiTime { get; set; }
        public ASTime Endurance { get; set; }
        public ASTime CompanyTime { get; set; }
    }

    /// <summary>Fuel of a calculated trip: burn to destination and alternates, the reserves and extra.</summary>
    public class EFuelPackage
    {
        public ASMass TripFuel { get; set; }
        public ASMass Alt1Fuel { get; set; }
        public ASMass Alt2Fuel { get; set; }
        public ASMass ContingencyFuel { get; set; }
        public ASMass TaxiFuel { get; set; }
        public ASMass HoldingFuel { get; set; }
        public ASMass ExtraFuel { get; set; }
        public ASMass ActualFuel { get; set; }
        public ASMass CompanyFuel { get; set; }
        public ASMass ETOPSMissingFuelAtSomeETP { get; set; } = ASMass.Create();

        /// <summary>Trip, contingency, the larger alternate, holding and company fuel.</summary>
        public ASMass MinimumRequiredFuel => new[] { TripFuel, ContingencyFuel, Alt1Fuel == null || Alt2Fuel != null && Alt2Fuel > Alt1Fuel ? Alt2Fuel : Alt1Fuel, HoldingFuel, CompanyFuel }
            .Where(m => m != null).Aggregate(ASMass.Create(), (sum, m) => sum + m);

        /// <summary>Fuel on board at the ramp.</summary>
        public ASMass TotalFuel => ActualFuel;
    }
}
