/*
 * Gives the hourly fuel burn as ASMass and the cruise speed as an ASLength value.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IECruisePerformance
    {
        ASMass FuelBurnPrHour { get; }
        ASLength Speed { get; }
    }
}
