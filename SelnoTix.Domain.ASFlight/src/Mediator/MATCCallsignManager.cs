/*
 * Finds the ATC callsign the account gives a flight, from callsign.csv. The manager asks the
 * adapter for all rules on every lookup. The adapter keeps the parsed rows and re-reads the file
 * only when its last write time changes. A rule matches on flight number, on departure airport
 * unless the rule leaves it empty, and on the departure date falling inside its validity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASFlight.Entity.FlightATCCallsign;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.ATCCallsign;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The ATC callsigns the account gives its flights (callsign.csv in the account's Configuration folder).</summary>
    public class MATCCallsignManager : IMATCCallsignManager
    {
        private readonly IMATCCallsignAdapter m_Adapter;

        public MATCCallsignManager(IMATCCallsignAdapter adapter)
        {
            m_Adapter = adapter;
        }

        public static MATCCallsignManager CreateManagerInstance(IUserSpecificManagersRepository owner)
        {
            // The file is read from the Configuration folder of the user's current account.
            return new MATCCallsignManager(new MATCCallsignCSVAdapter(Path.Combine(owner.User.CurrentAccount.Path.Path, "Configuration")));
        }

        public bool IsATCCallsignsEmpty(ATCCallSignSpecification specification)
        {
            // "Empty" means no rule matches the flight, not that the file has no rows.
            return Find(specification) == null;
        }

        /// <summary>The rule's callsign; a scheduled flight takes the rule's scheduled callsign when it has one.</summary>
        public string GetATCCallsign(ATCCallSignSpecification specification, bool isScheduledFlight)
        {
            var callsign = Find(specification);
            if (callsign == null)
            {
                // Without a matching rule, the specification's own callsign is returned unchanged.
                return specification.ATCCallsign;
            }
            // An empty scheduled callsign falls back to the rule's ordinary callsign.
            return isScheduledFlight && !string.IsNullOrEmpty(callsign.ScheduledATCCallsign) ? callsign.ScheduledATCCallsign : callsign.ATCCallsign;
        }

        private EATCCallsign Find(ATCCallSignSpecification specification)
        {
            // The first match in file order wins. Comparisons ignore case. Only the departure date
            // counts, and both validity bounds are inclusive.
            return m_Adapter.GetATCCallsigns().FirstOrDefault(c =>
                string.Equals(c.FlightNumber, specification.FlightNumber, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(c.DepartureAirport) || string.Equals(c.DepartureAirport, specification.DepartureAirport, StringComparison.OrdinalIgnoreCase))
                && c.ValidFrom <= specification.DepartureTime.Date && specification.DepartureTime.Date <= c.ValidTo);
        }
    }
}

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.ATCCallsign
{
    /// <summary>
    /// callsign.csv (7 columns, ';'-separated, a header row): flight number; departure airport; valid
    /// from; valid to (yyyy-MM-dd, empty for open); ATC callsign; callsign of scheduled flights; remark.
    /// </summary>
    public class MATCCallsignCSVAdapter : IMATCCallsignAdapter
    {
        private readonly string m_File;
        /// <summary>
        /// The file's write time at the last load. It is MinValue when the file was missing.
        /// </summary>
        private DateTime m_ReadTime;
        /// <summary>
        /// Null until the first call. After that it holds the parsed rows until the file changes.
        /// </summary>
        private List<EATCCallsign> m_Callsigns;

        public MATCCallsignCSVAdapter(string directory)
        {
            m_File = Path.Combine(directory, "callsign.csv");
        }

        /// <summary>
        /// A missing file never counts as changed, so rows already loaded stay after the file is
        /// deleted.
        /// </summary>
        public bool IsATCCallsignDataChanged => File.Exists(m_File) && File.GetLastWriteTimeUtc(m_File) != m_ReadTime;

        public IEnumerable<EATCCallsign> GetATCCallsigns()
        {
            if (m_Callsigns == null || IsATCCallsignDataChanged)
            {
                m_ReadTime = File.Exists(m_File) ? File.GetLastWriteTimeUtc(m_File) : DateTime.MinValue;
                // The header row is skipped. Lines are split on every ';' with no quoting, and
                // rows with fewer than 7 fields or a blank flight number are dropped.
                m_Callsigns = !File.Exists(m_File) ? new List<EATCCallsign>() : File.ReadAllLines(m_File).Skip(1).Select(l => l.Split(';'))
                    .Where(f => f.Length >= 7 && !string.IsNullOrWhiteSpace(f[0]))
                    .Select(f => new EATCCallsign
                    {
                        FlightNumber = f[0].Trim(), DepartureAirport = f[1].Trim(),
                        ValidFrom = Date(f[2], DateTime.MinValue), ValidTo = Date(f[3], DateTime.MaxValue),
                        ATCCallsign = f[4].Trim(), ScheduledATCCallsign = f[5].Trim(), Remark = f[6].Trim()
                    }).ToList();
            }
            return m_Callsigns;
        }

        private static DateTime Date(string field, DateTime open)
        {
            // An empty or unparseable date gives the open bound. A blank valid-from becomes
            // MinValue and a blank valid-to becomes MaxValue, so such a rule never expires.
            return DateTime.TryParseExact((field ?? "").Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : open;
        }
    }
}
