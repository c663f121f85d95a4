/*
 * Keeps one adequate-airport manager per user and builds the adequate and driftdown airport lists
 * for a route and flight specification. The user-defined CSV list is read first; if it has
 * entries, they are matched against the flight specification, otherwise the available list from
 * the text file at the weather data path is used. Both lists then pass through the runway rule and
 * the inside-flight-path rule, whose buffer comes from the aircraft's adequate distance cached on
 * the instance. Recalculate stores the adequate list and then the driftdown list on the
 * specification, and building the driftdown list calls the adequate-list method again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.FlightAdequateAirport;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.AdequateAirports;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASRoute;
using ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using ASConfiguration;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    using ExtensionMethods;

    [UserSpecific]
    public sealed class MAdequateAirportManager
    {

        #region ManagerAccess
        /// <summary>
        /// Managers keyed by user; entries are only added, so each user keeps one instance for as
        /// long as this static dictionary lives.
        /// </summary>
        private static readonly Dictionary<IUser, MAdequateAirportManager> AdequateAirportManagers = new Dictionary<IUser, MAdequateAirportManager>();
        private static readonly Object ManagerInstanceLockObject = new object();
        /// <summary>
        /// The check and the add happen under one lock, so two threads asking for the same new user
        /// cannot both reach Dictionary.Add, which would throw on the second key.
        /// </summary>
        public static MAdequateAirportManager GetManagerInstance(IUser user)
        {
            lock (ManagerInstanceLockObject)
            {
                if (!AdequateAirportManagers.ContainsKey(user))
                {
                    AdequateAirportManagers.Add(user, CreateManagerInstance(user));
                }
                return AdequateAirportManagers[user];
            }
        }
        #endregion

        #region ManagerInstantiation
        private static MAdequateAirportManager CreateManagerInstance(IUser user)
        {
            return new MAdequateAirportManager(user);
        }
        #endregion

        #region Adapters
        private readonly IMAvailableAdequateAirportTextFileAdapter _availableAdequateAirportsAdapter;
        private readonly IMAdequateAirportAdapter _userdefinedAdequateAirportsAdapter;
        #endregion

        /// <summary>
        /// Both adapters are built once per user here and reused by every later call.
        /// </summary>
        private MAdequateAirportManager(IUser user)
        {
            _availableAdequateAirportsAdapter = GetAvailableAdequateAirportsAdapter(user);
            _userdefinedAdequateAirportsAdapter = GetUserDefinedAdequateAirportsAdapter(user);
        }

        private static IMAvailableAdequateAirportTextFileAdapter GetAvailableAdequateAirportsAdapter(IUser user)
        {
            var file = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.WXDataPath.Path;
            return new MAvailableAdequateAirportTextFileAdapter(user, file);
        }

        private static IMAdequateAirportAdapter GetUserDefinedAdequateAirportsAdapter(IUser user)
        {
            return new MAdequateAirportCSVFileAdapter(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(user.CurrentAccount).Name, user, false);
        }

        /// <summary>
        /// Returns an empty list when the spec, route, aircraft or adequate distance is missing,
        /// before the cached range or the spec's flags are changed.
        /// </summary>
        public IEnumerable<IAirport> GetAvailableAdequateAirports(EFlightRoute route, EFlightSpecification flightSpec)
        {

            if (flightSpec == null || route == null || flightSpec.Aircraft == null || flightSpec.AdequateDistance == null)
            {
                return new List<IAirport>();
            }

            // The range is stored on this user's manager, so the buffer uses the range of this
            // user's last call.
            AircraftAdequateRangeInNM = flightSpec.AdequateDistance.In(new NauticalMile(),-1);

            var listOfUserDefinedAdequateAirports = _userdefinedAdequateAirportsAdapter.GetAdequateAirports().ToList();
            var userListIsDefined = listOfUserDefinedAdequateAirports.Any();
            // A non-empty user list wins and only its matched entries are used; an empty user list
            // falls back to the whole available list from the text file, with no matching.
            var listOfAdequateAirports = new List<IAirport>(userListIsDefined ? ApplyAdequateAirportMatcher(flightSpec, listOfUserDefinedAdequateAirports) : _availableAdequateAirportsAdapter.GetAvailableAdequateAirports());
            // Records on the spec which of the two sources produced the list.
            flightSpec.IsAvailableAdequateAirportListUserDefined = userListIsDefined;

           // Runway filtering runs before the path filter; the buffer is the adequate range in
           // metres, e.g. 120 NM gives 222,240 m.
           var adequateAirports =  listOfAdequateAirports.
                ApplyRunWayRule(flightSpec).
                    ApplyInsideFlightPathRule(route, GetBufferDistanceInMeters());

           // Driftdown candidates exist only when a user list is defined; with the text-file
           // source this list is empty.
           var listOfDriftdownAirports = userListIsDefined ? ApplyDriftdownAirportMatcher(flightSpec, listOfUserDefinedAdequateAirports) : new List<IAirport>();
           List<IAirport> driftdownAirports =  listOfDriftdownAirports.
                ApplyRunWayRule(flightSpec).
                    ApplyInsideFlightPathRule(route, GetBufferDistanceInMeters()).ToList();

           // The spec's driftdown list is set only while it is still null and the filtered result
           // has entries, so an existing list is not replaced here.
           if (flightSpec.DriftdownAirportList == null && driftdownAirports.Any())
           {
               flightSpec.DriftdownAirportList = driftdownAirports;
           }
           return adequateAirports;
        }

        /// <summary>
        /// Intersects, by identifier, a freshly computed adequate list with the airports of
        /// user-defined records flagged as driftdown; unlike the matcher path, these records are
        /// not matched against the spec. The inner call also refreshes the cached range and may set
        /// the spec's driftdown list.
        /// </summary>
        public IEnumerable<IAirport> GetDriftdownAirports(EFlightRoute route, EFlightSpecification flightSpec)
        {
            List<IAirport> listOfDriftdownAirports = new List<IAirport>();

            //update  available adequate airport list
            var listOfAvailableAdequateAirports = GetAvailableAdequateAirports(route,flightSpec).ToList();

            // No adequate airports means no driftdown airports, so the user list is not read
            // again.
            if (!listOfAvailableAdequateAirports.Any()) return listOfDriftdownAirports;

            //get adequate airport details
           var listOfAdequateAirports = _userdefinedAdequateAirportsAdapter.GetAdequateAirports().Where(a => a.IsDriftdown).ToList();

            if (!listOfAdequateAirports.Any()) return listOfDriftdownAirports;

            // get list of possible driftdown airports
            var listOfPossibleDriftdownAirports = new Dictionary<string, IAirport>();
            foreach (var adequateAirport in listOfAdequateAirports)
            {
                foreach (var airport in adequateAirport.AdequateAirports)
                {
                    var id = airport.Identifier;
                    if (!string.IsNullOrEmpty(id))
                    {
                        // Keyed by identifier so an airport listed under several records counts
                        // once; the check above drops empty identifiers.
                        listOfPossibleDriftdownAirports[id] = airport;
                    }
                }
            }

            // isolate driftdown list in the available adequate aiport list
            listOfDriftdownAirports = listOfAvailableAdequateAirports.
                Where(a => listOfPossibleDriftdownAirports.Values.ToList().Any(d => d.Identifier == a.Identifier)).ToList();

            return listOfDriftdownAirports;
        }

        /// <summary>
        /// Set by each GetAvailableAdequateAirports call that passes its null checks; until then it
        /// is 0, which gives a 0 m buffer.
        /// </summary>
        private double AircraftAdequateRangeInNM { get; set; }

        private int GetBufferDistanceInMeters()
        {
            // 1852 metres per nautical mile, rounded to whole metres.
            return (int)Math.Round((AircraftAdequateRangeInNM * 1852), 0);
        }
        /// <summary>
        /// Runs the matcher over the records and merges the airports of every matched record into a
        /// set keyed by identifier, where a later record overwrites an earlier airport with the
        /// same identifier. With isDriftdown true, matched records not flagged as driftdown are
        /// skipped. Null airports and empty identifiers are dropped, and no matches give an empty
        /// sequence.
        /// </summary>
        private static IEnumerable<IAirport> ApplyAirportMatcher(EFlightSpecification flightSpec, IEnumerable<EAdequateAirport> baseAirportList, bool isDriftdown)
        {
            var airportSet = new Dictionary<string, IAirport>();
            var matchedAdequateAirports = new EAdequateAirportMatcher(baseAirportList).GetMatches(flightSpec)
                .ToList();

            if (!(matchedAdequateAirports.Any()))
            {
                return airportSet.Values;
            }
            foreach (var matchedAdequateAirport in matchedAdequateAirports)
            {
                if (isDriftdown && matchedAdequateAirport.IsDriftdown == false) continue;

                foreach (var airport in matchedAdequateAirport.AdequateAirports)
                {
                    if (airport == null) continue;
                    var id = airport.Identifier;
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    airportSet[id] = airport;
                }
            }

            return airportSet.Values;
        }
        private static IEnumerable<IAirport> ApplyAdequateAirportMatcher(EFlightSpecification flightSpec, IEnumerable<EAdequateAirport> baseAirportList)
        {
            return ApplyAirportMatcher(flightSpec, baseAirportList, false);
        }
        private static IEnumerable<IAirport> ApplyDriftdownAirportMatcher(EFlightSpecification flightSpec, IEnumerable<EAdequateAirport> baseAirportList)
        {
            return ApplyAirportMatcher(flightSpec, baseAirportList, true);
        }

        /// <summary>
        /// Order matters: the adequate list is assigned first, then GetDriftdownAirports computes
        /// it again and replaces the driftdown list, including any value the first call set.
        /// </summary>
        public void Recalculate(EFlightRoute route, EFlightSpecification flightSpec)
        {
            if (flightSpec != null && route != null)
            {
                flightSpec.AvailableAdequateAirportList = GetAvailableAdequateAirports(route, flightSpec);
                flightSpec.DriftdownAirportList = GetDriftdownAirports(route, flightSpec);
            }
        }
    }
}
