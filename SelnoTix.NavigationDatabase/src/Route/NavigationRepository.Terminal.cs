/*
 * Lazily loads the terminal VOR/DME/ILS and NDB navaids from their own tables into dictionaries
 * keyed by point id. It uses the shared Read, Int and PointById helpers of the repository's other
 * part. Each table is queried once, and the cached dictionary is returned on every later read.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;

namespace NavigationDatabase.Route
{
    /// <summary>The terminal (airport area) navaids, kept apart from the en-route ones.</summary>
    public partial class NavigationRepository
    {
        private Dictionary<int, EVHFNavaid> m_TerminalVHFNavaids;
        private Dictionary<int, ENDBNavaid> m_TerminalNDBNavaids;

        /// <summary>Terminal VOR/DME/ILS navaids by point id.</summary>
        public Dictionary<int, EVHFNavaid> TerminalVHFNavaids
        {
            get
            {
                // A duplicate point id makes ToDictionary throw, and then nothing is cached, so
                // the next read queries the table again.
                return m_TerminalVHFNavaids ?? (m_TerminalVHFNavaids = Read("SELECT Id, Point, Type FROM TerminalVHFNavaid",
                    r => new EVHFNavaid(Int(r, "Id"), PointById(Int(r, "Point")), (EVHFNavaid.VHFType)Int(r, "Type"))).ToDictionary(n => n.PointId));
            }
        }

        /// <summary>Terminal NDBs by point id.</summary>
        public Dictionary<int, ENDBNavaid> TerminalNDBNavaids
        {
            get
            {
                return m_TerminalNDBNavaids ?? (m_TerminalNDBNavaids = Read("SELECT Id, Point FROM TerminalNDBNavaid",
                    r => new ENDBNavaid(Int(r, "Id"), PointById(Int(r, "Point")))).ToDictionary(n => n.PointId));
            }
        }
    }
}
