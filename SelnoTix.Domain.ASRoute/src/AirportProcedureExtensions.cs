using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// An airport's SIDs, STARs and approaches in the navigation data of a date, as the procedure
    /// a route flies: from or to the runway asked for (any of the procedure's runways when none is
    /// given), joining the route at its first (SID) or last (STAR) point where the procedure has it.
    /// </summary>
    public static class AirportProcedureExtensions
    {
        public static ISidStarWrapper GetSID(this IAirport airport, DateTime departureTime, EFlightRoute route, string sidId, string runwayIdentifier)
        {
            var sid = Procedures(airport, departureTime, runwayIdentifier, true).FirstOrDefault(p => p.Identifier == sidId);
            return sid == null ? null : Wrap(sid, runwayIdentifier, RoutePoint(route, true));
        }

        public static ISidStarWrapper GetSTAR(this IAirport airport, DateTime arrivalTime, EFlightRoute route, string starId, string runwayIdentifier)
        {
            var star = Procedures(airport, arrivalTime, runwayIdentifier, false)
                .FirstOrDefault(p => p.Identifier == starId && p.Type == ESIDSTAR.SIDSTARType.STAR);
            return star == null ? null : Wrap(star, runwayIdentifier, RoutePoint(route, false));
        }

        /// <summary>The airport's SIDs (departure) or STARs, one for each runway they are flown from or to.</summary>
        public static List<ISidStarWrapper> GetProceduresByRunway(this IAirport airport, DateTime time, bool departure)
        {
            return Procedures(airport, time, null, departure).Where(p => departure || p.Type == ESIDSTAR.SIDSTARType.STAR)
                .SelectMany(p => p.RunwayConnections.Any() ? p.RunwayConnections.Select(r => r.Identifier) : new string[] { null },
                    (p, runway) => Wrap(p, runway, null)).Where(w => w != null).ToList();
        }

        /// <summary>
        /// The airport's SIDs (departure) or STARs that join the route at its first (last) point,
        /// from or to the runway (any when none), the longest first, or the shortest when asked.
        /// </summary>
        public static List<ISidStarWrapper> GetProceduresJoiningRoute(this IAirport airport, DateTime time, EFlightRoute route, string runwayIdentifier, bool departure, bool shortestFirst)
        {
            var point = RoutePoint(route, departure);
            var procedures = Procedures(airport, time, runwayIdentifier, departure).Where(p => departure || p.Type == ESIDSTAR.SIDSTARType.STAR)
                .Select(p => Wrap(p, runwayIdentifier, point)).Where(w => w != null && w.EnroutePointIdentifier == point);
            return (shortestFirst ? procedures.OrderBy(w => w.Distance?.BaseValue ?? 0) : procedures.OrderByDescending(w => w.Distance?.BaseValue ?? 0)).ToList();
        }

        /// <summary>
        /// The approach with the id (to the runway), else, when getLongestApproach, the longest one.
        /// With a STAR, and always when approaches must connect to STARs, only approaches starting
        /// where the STAR ends (and, when given, on the STAR's path identifier) are taken.
        /// </summary>
        public static ISidStarWrapper GetApproach(this IAirport airport, DateTime arrivalTime, EFlightRoute route, ISidStarWrapper star,
            bool shouldAlwaysConnectApproachesToStars, string approachId, string runwayIdentifier, bool getLongestApproach, string approachPathIdentifier)
        {
            var runway = string.IsNullOrEmpty(runwayIdentifier) ? star?.RunwayIdentifier : runwayIdentifier;
            var approaches = Procedures(airport, arrivalTime, runway, false).Where(p => p.Type == ESIDSTAR.SIDSTARType.Approach).ToList();
            var starEnd = star?.Path?.LastPoint()?.Identifier;
            if (starEnd != null && (shouldAlwaysConnectApproachesToStars || !string.IsNullOrEmpty(approachPathIdentifier)))
            {
                approaches = approaches.Where(a => a.DoesAnyPartStartAtPoint(starEnd)
                    && (string.IsNullOrEmpty(approachPathIdentifier) || star.Path.Identifier == approachPathIdentifier)).ToList();
            }
            var wrapped = approaches.Select(a => Wrap(a, runway, starEnd)).Where(w => w != null).ToList();
            var approach = wrapped.FirstOrDefault(a => a.Identifier == approachId);
            if (approach == null && getLongestApproach)
            {
                approach = wrapped.OrderByDescending(a => a.Distance?.BaseValue ?? 0).FirstOrDefault();
            }
            return approach;
        }

        private static IEnumerable<ESIDSTAR> Procedures(IAirport airport, DateTime time, string runwayIdentifier, bool departure)
        {
            if (airport == null)
            {
                return Enumerable.Empty<ESIDSTAR>();
            }
            var repository = NavigationDataManagerAccessor.Instance(time).Repository;
            var runway = string.IsNullOrEmpty(runwayIdentifier) ? null : runwayIdentifier;
            return departure ? repository.GetSIDListForAirport(airport.Identifier, runway) : repository.GetSTARListForAirport(airport.Identifier, runway);
        }

        private static ISidStarWrapper Wrap(ESIDSTAR procedure, string runwayIdentifier, string routePoint)
        {
            var runway = procedure.RunwayConnections.FirstOrDefault(r => r.Identifier == runwayIdentifier)
                ?? (string.IsNullOrEmpty(runwayIdentifier) ? procedure.RunwayConnections.FirstOrDefault() : null);
            if (runway == null && procedure.RunwayConnections.Any())
            {
                return null;
            }
            var points = procedure.EnroutePoints;
            var enroutePoint = points.FirstOrDefault(p => p.Identifier == routePoint) ?? points.FirstOrDefault();
            return new SidStarWrapper(procedure, runway, enroutePoint);
        }

        /// <summary>The first (or last) point of the route between its SID and STAR.</summary>
        private static string RoutePoint(EFlightRoute route, bool first)
        {
            var items = (route?.ATCRouteWithoutSIDSTAR ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(i => i != EFlightRoute.DCTString).ToList();
            return items.Count == 0 ? null : (first ? items.First() : items.Last()).Split('/')[0];
        }
    }
}
