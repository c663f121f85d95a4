using System;
using System.IO;

namespace SelnoTix.RouteEditor.ViewModel.Helpers
{
    /// <summary>
    /// The route editor's last used choices, one text file each in the user's local application
    /// data (SelnoTix\RouteEditor): the route filter and the aircraft of the route edit window.
    /// </summary>
    public static class LastUsedSettingsHelper
    {
        public static string GetLastUsedFilterFileName(bool createIfMissing)
        {
            return FileName("LastUsedFilter.txt", createIfMissing);
        }

        public static string GetLastUsedAircraftFileName(bool createIfMissing)
        {
            return FileName("LastUsedAircraft.txt", createIfMissing);
        }

        /// <summary>With createIfMissing, an empty file is made when there is none, so it can be read at once.</summary>
        private static string FileName(string name, bool createIfMissing)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelnoTix", "RouteEditor");
            string file = Path.Combine(dir, name);
            if (createIfMissing && !File.Exists(file))
            {
                Directory.CreateDirectory(dir);
                File.WriteAllText(file, string.Empty);
            }
            return file;
        }
    }
}
