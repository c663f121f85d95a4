/*
 * Keeps the most recent draft flight paths, newest first and at most ten, in an
 * ObservableCollection. The collection is loaded lazily from an XML file, and the whole file is
 * rewritten on every addition. GetRecentDraftFlights hands out the same collection that
 * AddRecentDraftFlight changes, so a view bound to it sees the updates. RecentDraftFlightsChanged
 * fires after the file is saved.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SelnoTix.Domain.DraftFlight.Entity;

namespace SelnoTix.Domain.DraftFlight
{
    /// <summary>
    /// The draft flights the user lately saved or opened, newest first, kept in a small XML file
    /// in the user's application data folder.
    /// </summary>
    public class MRecentDraftFlightManager
    {
        private const int MaxRecentDraftFlights = 10;
        private static MRecentDraftFlightManager s_Instance;
        private readonly string m_FilePath;
        private ObservableCollection<ERecentDraftFlightItem> m_RecentDraftFlights;

        /// <summary>
        /// Created on first use; the internal constructor lets another file path be used instead.
        /// </summary>
        public static MRecentDraftFlightManager Instance => s_Instance ?? (s_Instance = new MRecentDraftFlightManager(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CONTOSO", "PPS8", "RecentDraftFlights.xml")));

        internal MRecentDraftFlightManager(string filePath)
        {
            m_FilePath = filePath;
        }

        public event EventHandler RecentDraftFlightsChanged;

        public ObservableCollection<ERecentDraftFlightItem> GetRecentDraftFlights()
        {
            // The file is read only once, so later changes to it made elsewhere are not picked up.
            if (m_RecentDraftFlights == null)
            {
                m_RecentDraftFlights = new ObservableCollection<ERecentDraftFlightItem>();
                if (File.Exists(m_FilePath))
                {
                    // A DraftFlight element without a Path attribute gives a null path.
                    foreach (var path in XDocument.Load(m_FilePath).Root.Elements("DraftFlight").Select(e => (string)e.Attribute("Path")))
                        m_RecentDraftFlights.Add(new ERecentDraftFlightItem(path));
                }
            }
            return m_RecentDraftFlights;
        }

        /// <summary>Puts the file at the top of the list (once) and stores the list.</summary>
        public void AddRecentDraftFlight(string fullPath)
        {
            var items = GetRecentDraftFlights();
            // Normalising to a full path makes relative and absolute spellings of one file match,
            // and the comparison ignores case, so the file appears only once.
            fullPath = Path.GetFullPath(fullPath);
            foreach (var item in items.Where(i => string.Equals(i.FullPath, fullPath, StringComparison.OrdinalIgnoreCase)).ToList())
                items.Remove(item);
            items.Insert(0, new ERecentDraftFlightItem(fullPath));
            // Drops the oldest entries from the end, so the list never holds more than ten after
            // an add.
            while (items.Count > MaxRecentDraftFlights)
                items.RemoveAt(items.Count - 1);

            // Creates the folder on the first save and leaves an existing folder alone.
            Directory.CreateDirectory(Path.GetDirectoryName(m_FilePath));
            // Every add rewrites the whole file from the list in memory.
            new XDocument(new XElement("RecentDraftFlights", items.Select(i => new XElement("DraftFlight", new XAttribute("Path", i.FullPath))))).Save(m_FilePath);
            RecentDraftFlightsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
