/*
 * Exposes a read-only map URL string, plus one settable MapSetting each for the FIR map and for
 * four kinds of area.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IMapUrlSettings
    {
        string MapUIrl { get; }
        MapSetting FIRMap { get; set; }
        MapSetting DangerAreas { get; set; }
        MapSetting RestrictedAreas { get; set; }
        MapSetting ProhibitedAreas { get; set; }
        MapSetting WarningAreas { get; set; }
    }
}
