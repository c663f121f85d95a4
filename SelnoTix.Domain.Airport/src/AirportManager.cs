using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Foundation.Legacy.UserAirports;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Foundation;
using SelnoTix.NavigationDatabase.Interfaces;
using NavigationDatabase.Route;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.Airport
{
    /// <summary>
    /// The airports a user can plan with: the NAV2 database's airports of the date and the user's
    /// own airports (userapt.csv in the account's PilotCsvData directory). One instance per user
    /// and navigation database.
    /// </summary>
    public class AirportManager : IAirportManager
    {
        private static readonly Dictionary<string, AirportManager> s_Instances = new Dictionary<string, AirportManager>();
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(AirportManager));

        private readonly NavigationRepository m_Repository;
        private readonly IUser m_User;
        private MUserAirportCSVAdapter m_UserAirportAdapter;

        private AirportManager(NavigationRepository repository, IUser user)
        {
            m_Repository = repository;
            m_User = user;
        }

        public static AirportManager GetInstance(DateTime date, IUser user)
        {
            string connectionString = new SqlReader().ConnectionString ?? "";
            string key = user?.CurrentAccount == null ? connectionString : UserNavDataKeyGenerator.GetCombinedUserConnectionKey(user, connectionString);
            lock (s_Instances)
            {
                AirportManager manager;
                if (!s_Instances.TryGetValue(key, out manager))
                {
                    manager = new AirportManager(NavigationDataManagerAccessor.Instance(date, true).Repository, user);
                    s_Instances.Add(key, manager);
                }
                return manager;
            }
        }

        /// <summary>The STARs and approaches of the airport (to the runway, any runway when null).</summary>
        public IEnumerable<ESIDSTAR> GetSTARListForAirport(IAirport airport, IRunway runway)
        {
            return airport == null ? Enumerable.Empty<ESIDSTAR>() : m_Repository.GetSTARListForAirport(airport.Identifier, runway?.Identifier);
        }

        /// <summary>The SIDs of the airport (from the runway, any runway when null).</summary>
        public IEnumerable<ESIDSTAR> GetSIDListForAirport(IAirport airport, IRunway runway)
        {
            return airport == null ? Enumerable.Empty<ESIDSTAR>() : m_Repository.GetSIDListForAirport(airport.Identifier, runway?.Identifier);
        }

        /// <summary>
        /// The user's airports; none when the user has no account or no userapt.csv. The file is read
        /// again after it changes.
        /// </summary>
        public IEnumerable<IAirport> GetUserAirports()
        {
            var adapter = UserAirportAdapter;
            return adapter == null ? new List<IAirport>() : adapter.GetAllAirports();
        }

        private MUserAirportCSVAdapter UserAirportAdapter
        {
            get
            {
                if (m_UserAirportAdapter == null && m_User?.CurrentAccount?.Path != null)
                {
                    try
                    {
                        m_UserAirportAdapter = new MUserAirportCSVAdapter(Path.Combine(m_User.CurrentAccount.Path.Path, PPSDataType.PilotCsvData.ToString()));
                        m_UserAirportAdapter.DataChanged += (s, e) => { m_UserAirportAdapter.Clean(); m_UserAirportAdapter = null; };
                    }
                    catch (AirportUserAirportFileNotFoundException ex)
                    {
                        s_Log.Debug(ex.Message);
                    }
                }
                return m_UserAirportAdapter;
            }
        }

        private IEnumerable<IAirport> AllAirports => m_Repository.Airports.Cast<IAirport>().Concat(GetUserAirports());

        /// <summary>The database airport of the ICAO code, else the user airport; null when neither</summary>
        public IAirport GetAirportByICAO(string icao)
        {
            if (string.IsNullOrEmpty(icao))
                return null;
            return m_Repository.Airports.FirstOrDefault(a => a.Identifier == icao) ?? UserAirportAdapter?.GetAirportByICAO(icao);
        }

        public IAirport GetAirportByIATA(string iata)
        {
            if (string.IsNullOrEmpty(iata))
                return null;
            return m_Repository.Airports.FirstOrDefault(a => a.IATA == iata) ?? UserAirportAdapter?.GetAirportByIATA(iata);
        }

        /// <summary>
        /// Airports whose ICAO code, IATA code or name holds the search text (any case), by ICAO
        /// code; VFR-only airports only when asked for
        /// </summary>
        public IDictionary<string, IAirport> GetAirports(string searchCriteria, bool shouldIncludeVFRAirports)
        {
            string search = (searchCriteria ?? "").Trim().ToUpperInvariant();
            var result = new Dictionary<string, IAirport>();
            foreach (var airport in AllAirports)
            {
                if ((airport.IFR || shouldIncludeVFRAirports)
                    && (Contains(airport.Identifier, search) || Contains(airport.IATA, search) || Contains(airport.Name, search))
                    && !result.ContainsKey(airport.Identifier))
                    result.Add(airport.Identifier, airport);
            }
            return result;
        }

        private static bool Contains(string text, string search) => text != null && text.ToUpperInvariant().Contains(search);

        /// <summary>
        /// Exact ICAO match first, then exact IATA match, then ICAO codes and names starting with the
        /// search text, then the rest; by ICAO code within each group
        /// </summary>
        public IEnumerable<IAirport> SortAirports(string searchString, IEnumerable<EAirport> airports)
        {
            string search = (searchString ?? "").Trim().ToUpperInvariant();
            return airports.OrderBy(a => Rank(a, search)).ThenBy(a => a.Identifier).Cast<IAirport>().ToList();
        }

        private static int Rank(IAirport airport, string search)
        {
            if (string.Equals(airport.Identifier, search, StringComparison.OrdinalIgnoreCase)) return 0;
            if (string.Equals(airport.IATA, search, StringComparison.OrdinalIgnoreCase)) return 1;
            if ((airport.Identifier ?? "").ToUpperInvariant().StartsWith(search)) return 2;
            if ((airport.Name ?? "").ToUpperInvariant().StartsWith(search)) return 3;
            return 4;
        }

        /// <summary>The airport's runways whose identifier starts with the search text and that are at least the minimum length</summary>
        public IEnumerable<IRunway> GetRunways(IAirport airport, string runwaySearchString, ASLength minimumRunwayLength)
        {
            if (airport?.Runways == null)
                return new List<IRunway>();
            string search = (runwaySearchString ?? "").Trim().ToUpperInvariant();
            return airport.Runways.Where(r => (r.Identifier ?? "").ToUpperInvariant().StartsWith(search)
                                              && (minimumRunwayLength == null || r.Length == null || !(r.Length < minimumRunwayLength))).ToList();
        }
        /// <summary>
        /// Airports (database and user) matching the search text that lie within the radius (nautical
        /// miles) of the point and whose longest runway is at least the minimum length
        /// </summary>
        public IEnumerable<IAirport> GetAirportsFromSpatialSearch(string searchString, ASPoint center, double searchRadius, ASLength minimumRunwayLength)
        {
            return GetAirportsFromUserERASearch(GetAirports(searchString, true).Values.ToList(), center, searchRadius, minimumRunwayLength);
        }

        /// <summary>The airports of the list within the radius (nautical miles) of the point and with a long enough runway</summary>
        public IEnumerable<IAirport> GetAirportsFromUserERASearch(List<IAirport> airports, ASPoint center, double searchRadius, ASLength minimumRunwayLength)
        {
            if (airports == null || center?.Coordinate == null)
                return new List<IAirport>();
            return airports.Where(a => a?.Position != null
                                       && a.Position.CalcDistanceTo(center.Coordinate) <= searchRadius
                                       && (minimumRunwayLength == null || !(a.LongestRunwayLength() < minimumRunwayLength))).ToList();
        }
    }
}
