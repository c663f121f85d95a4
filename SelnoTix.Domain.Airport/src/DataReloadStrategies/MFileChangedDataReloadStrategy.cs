/*
 * Turns file-system events on one file into the DataChanged event of a reload strategy. Watching
 * starts in the constructor; Clean stops and disposes the watcher, after which no more events are
 * raised.
 */
using System;
using System.IO;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Domain.DataReloadStrategies
{
    /// <summary>
    /// Raises DataChanged when the watched file is written, created, renamed or deleted
    /// </summary>
    public class MFileChangedDataReloadStrategy : IMDataReloadStrategy
    {
        private FileSystemWatcher m_Watcher;

        public MFileChangedDataReloadStrategy(ASFileName fileName)
        {
            // The path is made absolute first so a relative name watches the right folder, and the
            // filter is the bare file name, so only that file's events pass.
            m_Watcher = new FileSystemWatcher(Path.GetDirectoryName(Path.GetFullPath(fileName.Name)), fileName.FileName);
            m_Watcher.Changed += Watcher_Changed;
            m_Watcher.Created += Watcher_Changed;
            m_Watcher.Deleted += Watcher_Changed;
            m_Watcher.Renamed += Watcher_Changed;
            m_Watcher.EnableRaisingEvents = true;
        }

        public event EventHandler DataChanged;

        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Raised from the watcher's background thread, once for each raw event, so a single
            // save can raise it several times.
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Stops watching the file</summary>
        public void Clean()
        {
            // Later calls find the watcher null and do nothing.
            if (m_Watcher == null)
                return;
            m_Watcher.EnableRaisingEvents = false;
            m_Watcher.Dispose();
            m_Watcher = null;
        }
    }
}
