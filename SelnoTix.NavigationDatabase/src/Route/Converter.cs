using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;

namespace NavigationDatabase.Route
{
    /// <summary>Turns the navigation database's procedures into the wrappers a route uses.</summary>
    public static class Converter
    {
        /// <summary>
        /// The missed approaches of the airport's approaches (of the runway, any runway when null) in
        /// the navigation data of the date: one per missed-approach part, ending at its last point.
        /// </summary>
        public static IEnumerable<IMissedApproachWrapper> GetMissedApproachListForAirport(IAirport airport, DateTime date, IRunway runway)
        {
            if (airport == null)
            {
                return Enumerable.Empty<IMissedApproachWrapper>();
            }
            var approaches = NavigationDataManagerAccessor.Instance(date).Repository.GetSTARListForAirport(airport.Identifier, runway?.Identifier)
                .Where(p => p.Type == ESIDSTAR.SIDSTARType.Approach);
            return approaches.SelectMany(a => a.GetMissedApproachPaths(runway).Select(p => (IMissedApproachWrapper)new MissedApproachWrapper(a, runway, p.LastPoint())))
                .ToList();
        }
    }
}
