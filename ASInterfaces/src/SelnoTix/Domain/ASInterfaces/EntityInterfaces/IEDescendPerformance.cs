/*
 * Follows the climb performance contract for descent: fuel, time and distance covered, all as
 * unit-typed values.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEDescendPerformance
    {
        ASMass DescendFuel { get; }
        ASTime DescendTime { get; }
        ASLength DistanceCovered { get; }
    }
}
