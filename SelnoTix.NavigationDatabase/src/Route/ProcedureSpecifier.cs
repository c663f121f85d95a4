using NavigationDatabase.Route;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Route
{
    public partial class NavigationHandler
    {
        private readonly Dictionary<string, ProcedureSpecifier> m_ProcedureSpecifiers = new Dictionary<string, ProcedureSpecifier>();

        /// <summary>The key of a city pair's procedure specifier.</summary>
        public string GetProcedureSpecifierkey(string departureAirportIdentifier, string destinationAirportIdentifier)
        {
            return (departureAirportIdentifier ?? string.Empty) + "-" + (destinationAirportIdentifier ?? string.Empty);
        }

        /// <summary>The procedure specifier of the city pair of the key, made once.</summary>
        public ProcedureSpecifier GetProcedureSpecifier(string key)
        {
            lock (m_ProcedureSpecifiers)
            {
                if (!m_ProcedureSpecifiers.TryGetValue(key ?? "-", out var specifier))
                {
                    var airports = (key ?? "-").Split('-');
                    specifier = new ProcedureSpecifier(m_Repository, airports[0], airports.Length > 1 ? airports[1] : string.Empty);
                    m_ProcedureSpecifiers[key ?? "-"] = specifier;
                }
                return specifier;
            }
        }

        /// <summary>The approach starting at the point (any when none starts there or none is given), the longest or else the shortest.</summary>
        public ISidStarWrapper GetSingleApproach(IEnumerable<ISidStarWrapper> approaches, string pointIdentifier, bool shouldTakeLongest)
        {
            var all = (approaches ?? Enumerable.Empty<ISidStarWrapper>()).Where(a => a != null).ToList();
            var atPoint = all.Where(a => a.Path != null && a.Path.Any() && a.Path.FirstPoint().Identifier == pointIdentifier).ToList();
            var candidates = string.IsNullOrEmpty(pointIdentifier) || !atPoint.Any() ? all : atPoint;
            return shouldTakeLongest ? candidates.OrderByDescending(Length).FirstOrDefault() : candidates.OrderBy(Length).FirstOrDefault();
        }

        private static double Length(ISidStarWrapper procedure) => procedure.Distance == null ? 0 : procedure.Distance.In<NauticalMile>();
    }

    /// <summary>
    /// The SIDs of the departure, the STARs and approaches of the destination of one city pair in
    /// the navigation data, as a route (its first and last enroute points) can fly them.
    /// </summary>
    public class ProcedureSpecifier
    {
        private readonly NavigationRepository m_Repository;
        private readonly string m_DepartureAirport;
        private readonly string m_DestinationAirport;

        public ProcedureSpecifier(NavigationRepository repository, string departureAirportIdentifier, string destinationAirportIdentifier)
        {
            m_Repository = repository;
            m_DepartureAirport = departureAirportIdentifier;
            m_DestinationAirport = destinationAirportIdentifier;
        }

        /// <summary>
        /// The departure's SIDs (from the runway, any when none) that end at the route's first point,
        /// one per runway, the longest first (shortest when the route says so); with includeNamedProcedure
        /// the SID the route names is offered even where it does not join.
        /// </summary>
        public IEnumerable<ISidStarWrapper> AvailableSids(Route route, string runwayIdentifier, Dictionary<string, List<string>> noUseSids, bool includeNamedProcedure)
        {
            var sids = m_Repository.GetSIDListForAirport(m_DepartureAirport, Runway(runwayIdentifier));
            return Procedures(sids, route, runwayIdentifier, route.FirstPart, route.SidIdentifier, includeNamedProcedure, false, route.NoUseSids, noUseSids);
        }

        /// <summary>The destination's STARs that start at the route's last point (only the named one when the route forces it), as AvailableSids.</summary>
        public IEnumerable<ISidStarWrapper> PossibleStars(Route route, string runwayIdentifier, Dictionary<string, List<string>> noUseStars, bool includeNamedProcedure)
        {
            var stars = m_Repository.GetSTARListForAirport(m_DestinationAirport, Runway(runwayIdentifier)).Where(p => p.Type == ESIDSTAR.SIDSTARType.STAR);
            return Procedures(stars, route, runwayIdentifier, route.LastPart, route.StarIdentifier, includeNamedProcedure,
                route.ForceUseNamedStar && !string.IsNullOrEmpty(route.StarIdentifier), route.NoUseStars, noUseStars);
        }

        /// <summary>The destination's approaches a route (ending with the STAR, when given) can fly, on the runway when given.</summary>
        public IEnumerable<ISidStarWrapper> AvailableApproaches(Route route, string runwayIdentifier, ISidStarWrapper star, bool shouldAlwaysConnectApproachesToStars)
        {
            var approaches = ApproachSpecifier(runwayIdentifier).AvailableApproaches(route, runwayIdentifier, star != null || !string.IsNullOrEmpty(route.StarIdentifier), star, shouldAlwaysConnectApproachesToStars);
            return string.IsNullOrEmpty(runwayIdentifier) ? approaches : approaches.Where(a => a.RunwayIdentifier == runwayIdentifier);
        }

        /// <summary>The destination's approaches joining at the enroute point.</summary>
        public IEnumerable<ISidStarWrapper> AvailableApproachesFromEnroutePoint(Route route, string runwayIdentifier, string enroutePoint)
        {
            return ApproachSpecifier(runwayIdentifier).AvailableApproachesFromEnroutePoint(route, string.IsNullOrEmpty(runwayIdentifier) ? null : runwayIdentifier, enroutePoint);
        }

        private ApproachSpecifier ApproachSpecifier(string runwayIdentifier)
        {
            var specifier = new ApproachSpecifier { DestinationAirport = m_Repository.Airports.FirstOrDefault(a => a.Identifier == m_DestinationAirport) };
            var approaches = m_Repository.GetSTARListForAirport(m_DestinationAirport, Runway(runwayIdentifier)).Where(p => p.Type == ESIDSTAR.SIDSTARType.Approach);
            specifier.SetApproachCollection(approaches.SelectMany(a => Runways(a, runwayIdentifier), (a, r) => (ISidStarWrapper)new SidStarWrapper(a, r, a.EnroutePoints.FirstOrDefault())).ToList());
            return specifier;
        }

        private static IEnumerable<ISidStarWrapper> Procedures(IEnumerable<ESIDSTAR> procedures, Route route, string runwayIdentifier, string routePoint, string namedIdentifier,
            bool includeNamedProcedure, bool onlyNamed, Dictionary<string, List<string>> routeNoUse, Dictionary<string, List<string>> noUse)
        {
            var result = new List<ISidStarWrapper>();
            foreach (var procedure in procedures.Where(p => !onlyNamed || p.Identifier == namedIdentifier))
            {
                var joining = procedure.EnroutePoints.FirstOrDefault(p => p.Identifier == routePoint);
                bool named = procedure.Identifier == namedIdentifier && (includeNamedProcedure || onlyNamed);
                if (joining == null && !named && !string.IsNullOrEmpty(routePoint))
                    continue;
                var point = joining ?? procedure.EnroutePoints.FirstOrDefault();
                result.AddRange(Runways(procedure, runwayIdentifier).Select(r => new SidStarWrapper(procedure, r, point))
                    .Where(w => !IsNoUse(routeNoUse, w) && !IsNoUse(noUse, w)));
            }
            var ordered = route.UseShortestSIDSTAR ? result.OrderBy(w => w.Distance?.BaseValue ?? 0) : result.OrderByDescending(w => w.Distance?.BaseValue ?? 0);
            return ordered.ToList();
        }

        private static IEnumerable<IRunway> Runways(ESIDSTAR procedure, string runwayIdentifier)
        {
            if (!procedure.RunwayConnections.Any())
                return new IRunway[] { null };
            return string.IsNullOrEmpty(runwayIdentifier) ? procedure.RunwayConnections : procedure.RunwayConnections.Where(r => r.Identifier == runwayIdentifier);
        }

        private static bool IsNoUse(Dictionary<string, List<string>> noUse, ISidStarWrapper procedure)
        {
            if (noUse == null || procedure.RunwayIdentifier == null)
                return false;
            var runway = procedure.RunwayIdentifier;
            var shortRunway = runway.StartsWith("RW") ? runway.Substring(2) : runway;
            return (noUse.TryGetValue(runway, out var ids) || noUse.TryGetValue(shortRunway, out ids)) && ids != null && ids.Contains(procedure.Identifier);
        }

        private static string Runway(string runwayIdentifier) => string.IsNullOrEmpty(runwayIdentifier) ? null : runwayIdentifier;
    }
}
