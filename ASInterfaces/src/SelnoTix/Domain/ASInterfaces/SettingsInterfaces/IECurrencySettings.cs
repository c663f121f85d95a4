/*
 * Holds a settable EuroRate expressed as an ASMoney value.
 */
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IECurrencySettings
    {
        ASMoney EuroRate { get; set; }
    }
}
