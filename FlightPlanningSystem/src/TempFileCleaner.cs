/*
 * Deletes files older than one day from three temporary folders. CreateInstance builds the folder
 * list from the application settings and the user's current account. It then starts one cleaning
 * pass on the thread pool and returns at once, without waiting for the pass to finish.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Removes, in the background, what earlier sessions left in the temporary folders: the
    /// TELREREX viewer's files, the PPS-to-tray files and the user's temporary flight logs,
    /// when older than a day.
    /// </summary>
    public class TempFileCleaner
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(TempFileCleaner));

        private static readonly TimeSpan s_MaxAge = TimeSpan.FromDays(1);

        private readonly string[] m_Folders;

        private TempFileCleaner(params string[] folders)
        {
            m_Folders = folders;
        }

        public static TempFileCleaner CreateInstance(IUser user)
        {
            var settings = ASConfiguration.EApplication.GenericInstance.ApplicationSettings;
            var temp = settings.TempCommunicationsFolder.Path;
            var cleaner = new TempFileCleaner(
                Path.Combine(temp, "TELREREX"),
                Path.Combine(temp, "PPSToTrayFiles"),
                Path.Combine(settings.GetLocalProfileDataDir(user.CurrentAccount).Path, "Legacy", "Flightlogs"));
            // The cutoff is fixed here: if the cleaner is created at 10:00, the pass removes files
            // last written before 10:00 the day before, with both times in local time.
            Task.Run(() => cleaner.Clean(DateTime.Now - s_MaxAge));
            return cleaner;
        }

        private void Clean(DateTime olderThan)
        {
            foreach (var folder in m_Folders)
            {
                // A missing folder is skipped, and only files directly in the folder are looked
                // at, not those in subfolders.
                if (!Directory.Exists(folder))
                {
                    continue;
                }

                foreach (var file in Directory.GetFiles(folder))
                {
                    // Each file has its own try, so a locked or vanished file is logged and the
                    // pass goes on.
                    try
                    {
                        if (File.GetLastWriteTime(file) < olderThan)
                        {
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        s_Log.Warning("Unable to delete temporary file " + file, ex);
                    }
                }
            }
        }
    }
}
