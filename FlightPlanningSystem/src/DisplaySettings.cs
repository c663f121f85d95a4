/*
 * Maps the saved DisplayMode setting to a WPF colour-style resource dictionary. It also reloads
 * and saves the application's settings store.
 */
using System;
using System.Windows;

namespace FlightPlanningSystem
{
    internal class DisplaySettings
    {
        private readonly string defaultDictionary = "ResourceDictionaries/ColorStyles.Light.xaml";
        private readonly string darkDictionary = "ResourceDictionaries/ColorStyles.Dark.xaml";

        public string DisplayMode
        {
            get => Properties.Settings.Default.DisplayMode;
            set => Properties.Settings.Default.DisplayMode = value;
        }

        public ResourceDictionary GetResourceDictionary()
        {
            // Only the exact, case-sensitive value "Dark" selects the dark dictionary. Any other
            // value, including null or empty, falls back to the light one.
            return new ResourceDictionary { Source = new Uri(DisplayMode == "Dark" ? darkDictionary : defaultDictionary, UriKind.RelativeOrAbsolute) };
        }

        public void LoadSettings()
        {
            Properties.Settings.Default.Reload();
        }

        public void SaveSettings()
        {
            Properties.Settings.Default.Save();
        }
    }
}
