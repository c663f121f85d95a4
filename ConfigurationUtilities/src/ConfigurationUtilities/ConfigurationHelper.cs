using System.IO;
using ASInterfaces.UserInterfaces;
using Newtonsoft.Json;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.Configurations;

namespace ConfigurationUtilities
{
    /// <summary>
    /// The configuration of a user's account, kept as JSON files in the account's company settings
    /// directory (where the corporate settings save FeaturesSettings.json). A missing file gives the
    /// section's defaults. It is read on every call, so changed settings count from the next call.
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>Reads the current user's configuration once at start, so a broken settings file shows at once.</summary>
        public static void ConfigInitialize()
        {
            var user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
            if (user != null)
            {
                GetConfiguration(user);
            }
        }

        public static PPS8Configuration GetConfiguration(IUser user) => GetConfiguration(user.CurrentAccount);

        public static PPS8Configuration GetConfiguration(IAccount user)
        {
            return new PPS8Configuration
            {
                Features = Read<FeaturesSettings>(user, "FeaturesSettings.json"),
                FlightAgenda = Read<SelnoTix.Domain.Configurations.Entity.Settings.EFlightAgendaSettings>(user, "FlightAgendaSettings.json"),
                RiskAssessment = Read<SelnoTix.Domain.Configurations.Entity.Settings.ERiskAssessmentSettings>(user, "RiskAssessmentSettings.json"),
                FuelPrices = Read<FuelPricesSettings>(user, "FuelPriceSettings.json"),
                DocumentLayouts = Read<DocumentLayoutsSettings>(user, "DocumentLayoutSettings.json"),
                StamData = Read<StamDataSettings>(user, "StamDataSettings.json"),
                Printing = Read<PrintingSettings>(user, "PrinterSettings.json"),
                ScheduledFlightPlanning = Read<ScheduledFlightPlanningSettings>(user, "ScheduledFlightPlanningSettings.json"),
            };
        }

        /// <summary>
        /// The map and its layers from MapUrlSettings.json ({"MapUrl", "DarkMapUrl", "FIRMap": {"Url", "DefaultShow"}, ...});
        /// the dark map falls back to the light one. Layers not configured have no URL.
        /// </summary>
        public static IMapUrlSettings GetMapUrlSettings(IUser user, bool darkMode)
        {
            var file = Read<MapUrlSettingsFile>(user, "MapUrlSettings.json");
            var url = darkMode && !string.IsNullOrEmpty(file.DarkMapUrl) ? file.DarkMapUrl : file.MapUrl;
            return new MapUrlSettings(url).WithFIR(file.FIRMap).WithDangerAreas(file.DangerAreas).WithRestrictedAreas(file.RestrictedAreas)
                .WithProhibitedAreas(file.ProhibitedAreas).WithWarningAreas(file.WarningAreas);
        }

        private static T Read<T>(IUser user, string fileName) where T : new() => Read<T>(user.CurrentAccount, fileName);

        private static T Read<T>(IAccount account, string fileName) where T : new()
        {
            var dir = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.CompanySettings, account).Path;
            var path = Path.Combine(dir, fileName);
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) ?? new T() : new T();
        }

        private class MapUrlSettingsFile
        {
            public string MapUrl { get; set; }
            public string DarkMapUrl { get; set; }
            public MapSetting FIRMap { get; set; } = new MapSetting();
            public MapSetting DangerAreas { get; set; } = new MapSetting();
            public MapSetting RestrictedAreas { get; set; } = new MapSetting();
            public MapSetting ProhibitedAreas { get; set; } = new MapSetting();
            public MapSetting WarningAreas { get; set; } = new MapSetting();
        }
    }
}
