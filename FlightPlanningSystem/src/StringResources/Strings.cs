/*
 * Reads the shell's texts from the embedded Strings resources, one property per key, under the
 * Culture set here.
 */
using System.Globalization;
using System.Resources;

namespace FlightPlanningSystem.StringResources
{
    /// <summary>
    /// The shell's own texts (Strings.resx): closing with open modules or unsaved data, and a draft
    /// flight that cannot be opened.
    /// </summary>
    public static class Strings
    {
        private static ResourceManager s_ResourceManager;

        /// <summary>
        /// Created on first use. The base name must match the full name of the embedded resource,
        /// or every lookup fails with MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager =>
            s_ResourceManager ?? (s_ResourceManager = new ResourceManager("FlightPlanningSystem.StringResources.Strings", typeof(Strings).Assembly));

        /// <summary>
        /// When left null, lookups use the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString falls back through parent cultures to the neutral resources and returns null
        /// for a key found nowhere.
        /// </summary>
        public static string MainViewModel_OpenModulesCloseProgramHeader => ResourceManager.GetString("MainViewModel_OpenModulesCloseProgramHeader", Culture);
        public static string MainViewModel_OpenModulesCloseProgramQuestion => ResourceManager.GetString("MainViewModel_OpenModulesCloseProgramQuestion", Culture);
        public static string MainViewModel_UnsavedDataModuleCloseModuleHeader => ResourceManager.GetString("MainViewModel_UnsavedDataModuleCloseModuleHeader", Culture);
        public static string MainViewModel_UnsavedDataModuleCloseModuleQuestion => ResourceManager.GetString("MainViewModel_UnsavedDataModuleCloseModuleQuestion", Culture);
        public static string WARN_UNABLE_TO_OPEN_DRAFTFLIGHT => ResourceManager.GetString("WARN_UNABLE_TO_OPEN_DRAFTFLIGHT", Culture);
        public static string WARN_UNABLE_TO_OPEN_DRAFTFLIGHT_TITLE => ResourceManager.GetString("WARN_UNABLE_TO_OPEN_DRAFTFLIGHT_TITLE", Culture);
    }
}
