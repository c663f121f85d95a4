/*
 * Holds one flag that chooses whether route compare uses the global fuel price.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class EFuelPriceSettings : IEFuelPriceSettings
    {
        public bool ShouldUseGlobalFuelPriceForRouteCompare
        {
            get;
            set;
        }
    }
}
