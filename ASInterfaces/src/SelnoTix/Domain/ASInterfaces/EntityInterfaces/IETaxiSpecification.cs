/*
 * Settable taxi-out and taxi-in times as ints, and taxi-out and taxi-in fuel as ASMass.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IETaxiSpecification
    {
        int TimeOut { get; set; }
        int TimeIn { get; set; }
        ASMass FuelOut { get; set; }
        ASMass FuelIn { get; set; }
    }
}
