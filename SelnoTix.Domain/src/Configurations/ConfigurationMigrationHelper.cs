/*
 * Moves a user's AvoidFIR value from the legacy space-separated setting into the corporate feature
 * settings as a comma-separated list, then clears the legacy value. It needs EApplication to be
 * started, because it reads settings through EApplication.GenericInstance.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.Configurations;
using SelnoTix.Legacy;
using ASConfiguration;
using ASInterfaces.UserInterfaces;
using System;
using System.Linq;

namespace SelnoTix.Domain.Configurations
{
    static class ConfigurationMigrationHelper
    {
        internal static void MigrateIntoFeatureSettings(IEFeaturesSettings featureSettings, IUser user)
        {
            // Local User over-rides Global setting if not populated before hand
            MigrateAvoidFIRIntoCorporateSettings(featureSettings, user);
        }

        private static void MigrateAvoidFIRIntoCorporateSettings(IEFeaturesSettings featureSettings, IUser user)
        {
            // Check if the legacy cordinates have not been migrated
            // Do not do anything otherwize
            if(!string.IsNullOrWhiteSpace(featureSettings.AvoidFIRCommaSeparated))
                return;

            string avoidFir = EApplication.GenericInstance.ApplicationSettings.AvoidFIR(user);
            if (string.IsNullOrEmpty(avoidFir))
                return;

            // Empty entries from repeated spaces are dropped: "EGTT  LFFF" becomes "EGTT,LFFF".
            var avoidFirs = avoidFir.Split(new char[] { ' ' }).Where(aFir => aFir.Trim().Length > 0).ToList();

            featureSettings.AvoidFIRCommaSeparated = string.Join(",", avoidFirs);
            // The new value is saved before the legacy value is cleared, so if saving throws, the
            // legacy value is still there for a later run.
            EApplication.GenericInstance.ApplicationSettings.CorporateSettings.SaveFeaturesSettings(user.CurrentAccount, featureSettings);

            clsPPSSettings settings = new clsPPSSettings(user);
            settings.Load();
            settings.AvoidFIR = string.Empty;
            settings.Save();
        }
    }
}
