/*
 * Gives the account's SID/STAR availability rules for a flight's airports, read from
 * sidstaravlb.csv on each call. It also keeps, in memory and per user name, the SIDs and STARs
 * that are not to be used, by airport and runway. These stores are static, so every instance and
 * thread shares them. Each is guarded by a lock on itself, and values are copied going in and out,
 * so callers never hold the stored lists.
 */
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.SIDSTARAvailability;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The account's SID/STAR availability rules (sidstaravlb.csv), and per user the SIDs and STARs
    /// found not to be used, by airport and runway.
    /// </summary>
    [UserSpecific]
    public class MSIDSTARAvailabilityManager : IMSIDSTARAvailabilityManager
    {
        /// <summary>
        /// Keys run user name, airport identifier, then runway, down to a list of procedure
        /// identifiers. The default comparer makes every key case-sensitive. Nothing here persists
        /// these stores or removes entries.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> s_NoUseSids = new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>();
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> s_NoUseStars = new Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>>();

        private readonly IMSIDSTARAvailabilityAdapter m_Adapter;

        private MSIDSTARAvailabilityManager(IUser user)
        {
            // The rules are read from the shared pilot CSV data directory of the user's current
            // account.
            var directory = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.PilotCsvData, user.CurrentAccount).Path;
            m_Adapter = new MSIDSTARAvailabilityCSVAdapter(directory, user);
        }

        public static MSIDSTARAvailabilityManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MSIDSTARAvailabilityManager(owner.User);

        /// <summary>The rules at the flight's airports (departure, destination and alternates), read afresh.</summary>
        public IEnumerable<IESIDSTARAvailability> GetSIDSTARAvailability(IEFlightSpecification flightSpecification)
        {
            // A null specification gives no airports and so no rules. Rules are matched by airport
            // identifier.
            var airports = new[] { flightSpecification?.DepartureAirport, flightSpecification?.DestinationAirport, flightSpecification?.ALT1, flightSpecification?.ALT2 }
                .Where(a => a != null).Select(a => a.Identifier).ToList();
            // Airport is never null here, because the adapter drops rows whose airport it cannot
            // resolve.
            return m_Adapter.GetSIDSTARAvailability().Where(a => airports.Contains(a.Airport.Identifier)).ToList();
        }

        /// <summary>Records the SIDs not to use at the airport, by runway, replacing those recorded before.</summary>
        public static void AddNoUseSids(IUser user, string airportIdentifier, Dictionary<string, List<string>> noUseSids) => Add(s_NoUseSids, user, airportIdentifier, noUseSids);

        /// <summary>
        /// Works like AddNoUseSids, on the STAR store.
        /// </summary>
        public static void AddNoUseStars(IUser user, string airportIdentifier, Dictionary<string, List<string>> noUseStars) => Add(s_NoUseStars, user, airportIdentifier, noUseStars);

        /// <summary>The SIDs not to use by airport, then runway.</summary>
        public static Dictionary<string, Dictionary<string, List<string>>> GetAllNoUseSidsForUser(IUser user) => GetAll(s_NoUseSids, user);

        /// <summary>
        /// Works like GetAllNoUseSidsForUser, on the STAR store.
        /// </summary>
        public static Dictionary<string, Dictionary<string, List<string>>> GetAllNoUseStarsForUser(IUser user) => GetAll(s_NoUseStars, user);

        /// <summary>The SIDs not to use at the airport, by runway; empty when none are recorded.</summary>
        public static Dictionary<string, List<string>> GetNoUseSids(IUser user, string airportIdentifier) => Get(s_NoUseSids, user, airportIdentifier);

        /// <summary>
        /// Works like GetNoUseSids, on the STAR store.
        /// </summary>
        public static Dictionary<string, List<string>> GetNoUseStars(IUser user, string airportIdentifier) => Get(s_NoUseStars, user, airportIdentifier);

        /// <summary>
        /// The user's entry is made on first use. The airport's whole runway map is replaced, not
        /// merged, and its lists are copied, so later changes by the caller do not reach the store.
        /// </summary>
        private static void Add(Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> store, IUser user, string airportIdentifier, Dictionary<string, List<string>> procedures)
        {
            lock (store)
            {
                if (!store.TryGetValue(user.UserNameString, out var airports))
                    store[user.UserNameString] = airports = new Dictionary<string, Dictionary<string, List<string>>>();
                airports[airportIdentifier] = procedures.ToDictionary(p => p.Key, p => p.Value.ToList());
            }
        }

        /// <summary>
        /// Returns a deep copy made under the lock, so callers may change it freely. A user with
        /// nothing recorded gets an empty map.
        /// </summary>
        private static Dictionary<string, Dictionary<string, List<string>>> GetAll(Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> store, IUser user)
        {
            lock (store)
            {
                return store.TryGetValue(user.UserNameString, out var airports)
                    ? airports.ToDictionary(a => a.Key, a => a.Value.ToDictionary(r => r.Key, r => r.Value.ToList()))
                    : new Dictionary<string, Dictionary<string, List<string>>>();
            }
        }

        /// <summary>
        /// Copies every airport of the user through GetAll even when only one is needed.
        /// </summary>
        private static Dictionary<string, List<string>> Get(Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> store, IUser user, string airportIdentifier) =>
            GetAll(store, user).TryGetValue(airportIdentifier, out var runways) ? runways : new Dictionary<string, List<string>>();
    }
}
