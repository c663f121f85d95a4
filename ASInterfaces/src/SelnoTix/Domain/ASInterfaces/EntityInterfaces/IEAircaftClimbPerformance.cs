/*
 * Gives a climb's time, fuel and distance covered as ASTime, ASMass and ASLength values rather
 * than raw numbers.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEAircaftClimbPerformance
    {
        ASTime ClimbTime { get; }
        ASMass ClimbFuel { get; }
        ASLength DistanceCovered { get; }
    }
}
