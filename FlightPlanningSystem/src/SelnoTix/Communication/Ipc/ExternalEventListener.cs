using System;
using System.IO;
using SelnoTix.Legacy;

namespace SelnoTix.Communication.Ipc
{
    /// <summary>
    /// Tells when other programs (the tray's download) put new upper-wind grid files (d*.dmi)
    /// into the MET folder.
    /// </summary>
    public class ExternalEventListener
    {
        private static ExternalEventListener s_Instance;

        private readonly FileSystemWatcher m_DmiWatcher;

        private ExternalEventListener()
        {
            m_DmiWatcher = new FileSystemWatcher(PPS2CBSettings.MetDir, "d*.dmi");
            m_DmiWatcher.Created += OnDmiFileChanged;
            m_DmiWatcher.Renamed += OnDmiFileChanged;
            m_DmiWatcher.EnableRaisingEvents = true;
        }

        public static ExternalEventListener Instance => s_Instance ?? (s_Instance = new ExternalEventListener());

        public event EventHandler NewDmiData;

        private void OnDmiFileChanged(object sender, FileSystemEventArgs e)
        {
            NewDmiData?.Invoke(this, EventArgs.Empty);
        }
    }
}
