// Stands in for Telerik UI for WPF: the theme classes, StyleManager and RadRibbonWindow. The stand-in
// controls draw with the stock WPF look, so a theme is only recorded.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public abstract class Theme
    {
    }

    public class Office_SilverTheme : Theme
    {
    }

    public class SummerTheme : Theme
    {
    }

    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }

    /// <summary>The main window of a ribbon application: a stock Window.</summary>
    public class RadRibbonWindow : Window
    {
        /// <summary>Whether the window takes the operating system's look; recorded only.</summary>
        public static bool IsWindowsThemeEnabled { get; set; } = true;
    }
}
