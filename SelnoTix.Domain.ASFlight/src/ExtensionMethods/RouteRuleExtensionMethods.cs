using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    /// <summary>The account's routing rules of a flight: SIDs/STARs not to use and via/not-via points.</summary>
    public static class RouteRuleExtensionMethods
    {
        /// <summary>The SIDs of the airport the user may not use, by runway.</summary>
        public static Dictionary<string, List<string>> GetNoUseSidsForAirport(this IUser user, string airportIdentifier) =>
            MSIDSTARAvailabilityManager.GetNoUseSids(user, airportIdentifier ?? string.Empty);

        /// <summary>The STARs of the airport the user may not use, by runway.</summary>
        public static Dictionary<string, List<string>> GetNoUseStarsForAirport(this IUser user, string airportIdentifier) =>
            MSIDSTARAvailabilityManager.GetNoUseStars(user, airportIdentifier ?? string.Empty);

        public static Dictionary<string, List<string>> GetNoUseSIDListForAirport(this IAirport airport, IUser user) => user.GetNoUseSidsForAirport(airport?.Identifier);

        public static Dictionary<string, List<string>> GetNoUseSTARListForAirport(this IAirport airport, IUser user) => user.GetNoUseStarsForAirport(airport?.Identifier);

        /// <summary>The SIDs of the airport the flight's user may not use, by runway.</summary>
        public static Dictionary<string, List<string>> GetNoUseSids(this EFlightSpecification flightSpec, IAirport airport) => airport.GetNoUseSIDListForAirport(flightSpec.User);

        /// <summary>The STARs of the airport the flight's user may not use, by runway.</summary>
        public static Dictionary<string, List<string>> GetNoUseStars(this EFlightSpecification flightSpec, IAirport airport) => airport.GetNoUseSTARListForAirport(flightSpec.User);

        /// <summary>The navigation points (all sharing each identifier) the rules' routes must pass.</summary>
        public static List<IPoint> GetViaPoints(this IEnumerable<IEViaNotVia> viaNotVias, NavigationManager navigationManager) =>
            Points(viaNotVias.OfType<EViaNotVia>().SelectMany(v => v.ViaPoints), navigationManager);

        /// <summary>The navigation points the rules' routes must avoid.</summary>
        public static List<IPoint> GetNotViaPoints(this IEnumerable<IEViaNotVia> viaNotVias, NavigationManager navigationManager) =>
            Points(viaNotVias.OfType<EViaNotVia>().SelectMany(v => v.NotViaPoints), navigationManager);

        private static List<IPoint> Points(IEnumerable<string> identifiers, NavigationManager navigationManager) =>
            identifiers.Where(i => !string.IsNullOrWhiteSpace(i)).Select(i => i.Trim()).Distinct()
                .SelectMany(i => navigationManager.Repository.GetAllWaypointsByIdentifier(i)).ToList();
    }
}
