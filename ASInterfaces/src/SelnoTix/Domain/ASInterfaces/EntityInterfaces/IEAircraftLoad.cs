using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>The load booked for a scheduled flight: its kind (cargo, payload, zero fuel mass) and mass.</summary>
    public interface IEAircraftLoad
    {
        ELoadTypes Type { get; }
        ASMass Value { get; }
    }
}
