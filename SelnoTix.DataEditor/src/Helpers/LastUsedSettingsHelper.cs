/*
 * Builds the path to LastUsedDataEditorExportDirectory.pps inside the SelnoTix\DataEditor folder
 * under the local application data directory. GetLastUsedValuesDirectory creates each missing
 * folder level on every call. By default the file itself is also created empty, so callers can
 * open it without an existence check.
 */
using System;
using System.IO;

namespace SelnoTix.DataEditor.Helpers
{
    public class LastUsedSettingsHelper
    {
        private const string LastUsedDataEditorExportDirectoryFileName = "LastUsedDataEditorExportDirectory.pps";

        internal static string GetLastUsedDataEditorExportDirectoryFileName(bool createIfNotExists = true)
        {
            var filePath = Path.Combine(GetLastUsedValuesDirectory().FullName,
                LastUsedDataEditorExportDirectoryFileName);

            // Passing false returns the path even when no file exists there.
            if (createIfNotExists && !File.Exists(filePath))
            {
                File.WriteAllText(filePath, string.Empty);
            }

            return filePath;
        }

        private static DirectoryInfo GetLastUsedValuesDirectory()
        {
            var appDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelnoTix");
            if (!Directory.Exists(appDataDirectory))
            {
                Directory.CreateDirectory(appDataDirectory);
            }
            
            var pmDataDirectory = Path.Combine(appDataDirectory, "DataEditor");
            if (!Directory.Exists(pmDataDirectory))
            {
                Directory.CreateDirectory(pmDataDirectory);
            }
            
            return new DirectoryInfo(pmDataDirectory);
        }
    }
}
