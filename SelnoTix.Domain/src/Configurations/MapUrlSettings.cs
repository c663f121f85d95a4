/*
 * Holds a map URL and up to five MapSetting layers: the FIR map and danger, restricted, prohibited
 * and warning areas. The URL is fixed in the constructor. Each With method sets one layer and
 * returns the same instance, so calls can be chained; layers that are never set stay null.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations
{
    public class MapUrlSettings : IMapUrlSettings
    {

        public string MapUIrl
        {
            get; private set;
        }

        public MapSetting FIRMap { get; set; }
        public MapSetting DangerAreas { get; set; }
        public MapSetting RestrictedAreas { get; set; }
        public MapSetting ProhibitedAreas { get; set; }
        public MapSetting WarningAreas { get; set; }

        public MapUrlSettings(string mapUIrl)
        {
            this.MapUIrl = mapUIrl;
        }


        public MapUrlSettings WithFIR(MapSetting mapSetting)
        {
            this.FIRMap = mapSetting;
            // Returns this and not a copy, so the chained calls all change one object.
            return this;
        }


        public MapUrlSettings WithRestrictedAreas(MapSetting mapSetting)
        {
            this.RestrictedAreas = mapSetting;
            return this;
        }
        public MapUrlSettings WithDangerAreas(MapSetting mapSetting)
        {
            this.DangerAreas = mapSetting;
            return this;
        }
        public MapUrlSettings WithProhibitedAreas(MapSetting mapSetting)
        {
            this.ProhibitedAreas = mapSetting;
            return this;
        }
        public MapUrlSettings WithWarningAreas(MapSetting mapSetting)
        {
            this.WarningAreas = mapSetting;
            return this;
        }
    }
}
