/*
 * Exposes a fuel price as an ASMoney amount.
 */
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEFuelPrice
    {
        ASMoney Price { get; }
    }
}
