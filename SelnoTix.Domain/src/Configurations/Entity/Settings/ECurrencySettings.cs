/*
 * Stores the euro exchange rate as an ASMoney value that callers can read and write through
 * IECurrencySettings.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Utility.ASUnits.Currency;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class ECurrencySettings : IECurrencySettings
    {
        public ASMoney EuroRate
        {
            get;
            set;
        }
    }
}
