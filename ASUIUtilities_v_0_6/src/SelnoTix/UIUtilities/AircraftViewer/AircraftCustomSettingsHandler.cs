/*
 * Turns a space-separated string of setting codes into flags on CustomSetting objects, and turns
 * the flags back into such a string that can be cut to a length limit. ConvertCustomSettings sorts
 * the full catalogue by name and has MarkEnabledCustomSettings flag the listed codes. The string
 * builders join only the enabled codes, so they rely on IsEnabled already being set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.UIUtilities.CustomSettingsSelector;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    public class AircraftCustomSettingsHandler
    {
        /// <summary>
        /// Matching codes only get IsEnabled set to true and nothing is cleared, so earlier flags
        /// stay set. A null list or a null or empty string changes nothing.
        /// </summary>
        public static void MarkEnabledCustomSettings(IEnumerable<CustomSetting> customSettings, string aircraftCustomSettings)
        {
            if (customSettings == null || string.IsNullOrEmpty(aircraftCustomSettings))
            {
                return;
            }

            var customSettingsList = customSettings.ToList();
            var enabledCustomSettings = aircraftCustomSettings.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            
            foreach (var s in customSettingsList)
            {
                if (enabledCustomSettings.Contains(s.Code))
                {
                    s.IsEnabled = true;
                }
            }
            
            //for development purpose - find out not implemented custom settings and add them to CustomSettingsSelector
            var log = ASLogManager.Instance.GetLogger(typeof(AircraftCustomSettingsHandler));
            // Codes with no matching setting are only logged at debug level and are otherwise
            // ignored.
            foreach (var aircraftSetting in enabledCustomSettings)
            {
                if (!customSettingsList.Any(s => s.Code == aircraftSetting))
                {
                    log.Debug("Unknown setting found in aircraft custom settings: " + aircraftSetting);
                }
            }
        }

        public static List<CustomSetting> ConvertCustomSettings(string aircraftCode42Settings)
        {
            var allPossibleSettings = CustomSetting.GenerateAllPossibleSettings()
                .OrderBy(s => s.Name).ToList();
            MarkEnabledCustomSettings(allPossibleSettings, aircraftCode42Settings);
            return new List<CustomSetting>(allPossibleSettings);
        }

        /// <summary>
        /// A string that is too long is cut at the last separator at or before index maxLength, so
        /// no code is split. For example, "AB CD EF" with maxLength 5 finds the space at index 5
        /// and gives "AB CD".
        /// </summary>
        public static string GenerateCustomSettingsString(IEnumerable<CustomSetting> customSettings, int maxLength)
        {
            const string seperator = " ";
            var result = ConcatenateCustomSettings(customSettings, seperator);
            if (result.Length > maxLength)
            {
                var lastIndex = LastIndexOfBeforeIndex(result, seperator, maxLength);
                return result.Substring(0, lastIndex).Trim();
            }

            return result;
        }
        
        /// <summary>
        /// True when truncation dropped at least one code, judged by comparing the lengths of the
        /// cut and full strings.
        /// </summary>
        public static bool DoesEnabledCustomSettingsStringExceedMaxLength(List<CustomSetting> customSettings, int maxLength)
        {
            var truncatedString = GenerateCustomSettingsString(customSettings, maxLength);
            var fullString = ConcatenateCustomSettings(customSettings, " ");
            return truncatedString.Length < fullString.Length;
        }

        private static int LastIndexOfBeforeIndex(string mainString, string substring, int beforeIndex)
        {
            // Searches backwards from beforeIndex inclusive, using ordinal comparison; the caller
            // always passes an index below the string length.
            return mainString.LastIndexOf(substring, beforeIndex, StringComparison.Ordinal);
        }
        private static string ConcatenateCustomSettings(IEnumerable<CustomSetting> customSettings, string separator)
        {
            return string.Join(separator, customSettings
                .Where(s => s.IsEnabled).Select(s => s.Code));
        }
    }
}
