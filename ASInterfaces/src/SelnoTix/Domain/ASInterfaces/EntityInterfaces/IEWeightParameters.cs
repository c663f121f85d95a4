/*
 * Exposes read-only masses for each passenger category and for standard luggage, each as an ASMass
 * value.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEWeightParameters
    {
        ASMass Adult { get; }
        ASMass Male { get; }
        ASMass Female { get; }
        ASMass Child { get; }
        ASMass Infant { get; }
        ASMass StandardLuggage { get; }
    }
}
