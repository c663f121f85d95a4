/*
 * Holds one switch: whether route compare uses the global fuel price.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IEFuelPriceSettings
    {
        bool ShouldUseGlobalFuelPriceForRouteCompare { get; set; }
    }
}
