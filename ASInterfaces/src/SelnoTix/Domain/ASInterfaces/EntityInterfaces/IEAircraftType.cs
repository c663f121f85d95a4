using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The type of an aircraft: ICAO id, model, weight unit and structural limits.
    /// </summary>
    public interface IEAircraftType
    {
        string ICAOId { get; }
        string Model { get; }
        IMassUnit WeightUnit { get; }
        ASMass EmptyWetMass { get; }
        ASMass MaxTakeOffMass { get; }
        ASMass MaxLandingMass { get; }
        ASMass MaxZeroFuelMass { get; }
        ASMass MaxRampMass { get; }
        ASLength MinRunwayLength { get; }
        short LimitOAT { get; }
        Aircraft.AircraftFuelType FuelType { get; }
    }
}
