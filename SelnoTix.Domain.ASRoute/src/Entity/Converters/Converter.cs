using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.Domain.ASRoute.Entity.Converters
{
    /// <summary>Procedures of the navigation data as the wrappers a route flies.</summary>
    public static class Converter
    {
        /// <summary>
        /// Every way the airport's STAR with the identifier can be flown in the navigation data of
        /// the date: from each of its enroute points to the runway (to each of its runways when none is given).
        /// </summary>
        public static List<SidStarWrapper> GetPossibleStars(IAirport airport, string starIdentifier, IRunway runway, DateTime time)
        {
            if (airport == null)
            {
                return new List<SidStarWrapper>();
            }
            var stars = NavigationDataManagerAccessor.Instance(time).Repository.GetSTARListForAirport(airport.Identifier, runway?.Identifier)
                .Where(p => p.Type == ESIDSTAR.SIDSTARType.STAR && p.Identifier == starIdentifier);
            return stars.SelectMany(s => (runway != null ? s.RunwayConnections.Where(r => r.Identifier == runway.Identifier) : s.RunwayConnections).DefaultIfEmpty(runway),
                    (s, r) => new { Star = s, Runway = r })
                .SelectMany(s => s.Star.EnroutePoints, (s, point) => new SidStarWrapper(s.Star, s.Runway, point))
                .ToList();
        }
    }
}
