/*
 * Gives a crew role's name, its mass as ASMass, and its CrewType.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IECrewRole
    {
        string Name { get; }
        ASMass Weight { get; }
        CrewType Type { get; }
    }
}
