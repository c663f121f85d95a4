/*
 * Carries the inputs of one route generation as read-only values, so the background worker reads a
 * fixed snapshot of the leg. Later changes to the flight data do not alter a generation that is
 * already running.
 */
using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Entity;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>
    /// The leg a route generation runs for, taken from the route data controller when it starts
    /// and handed to the background worker.
    /// </summary>
    public class GenerateRouteArgs
    {
        /// <summary>
        /// Stores every argument exactly as given, with no checks; null airports or aircraft pass
        /// through unchanged.
        /// </summary>
        public GenerateRouteArgs(IUser user, EAirport departureAirport, EAirport destinationAirport, int flightlevel, EAircraft aircraft, DateTime departureTime,
            IEFlightRules flightRules, IEATCTypeOfFlight typeOfFlight, bool showAllRouteTypes, int melMaxFlightlevel)
        {
            User = user;
            DepartureAirport = departureAirport;
            DestinationAirport = destinationAirport;
            Flightlevel = flightlevel;
            Aircraft = aircraft;
            DepartureTime = departureTime;
            FlightRules = flightRules;
            TypeOfFlight = typeOfFlight;
            ShowAllRouteTypes = showAllRouteTypes;
            MelMaxFlightlevel = melMaxFlightlevel;
        }

        /// <summary>
        /// All properties are get-only and set once in the constructor, so an instance cannot
        /// change after it is handed over.
        /// </summary>
        public IUser User { get; }
        public EAirport DepartureAirport { get; }
        public EAirport DestinationAirport { get; }
        public int Flightlevel { get; }
        public EAircraft Aircraft { get; }
        public DateTime DepartureTime { get; }
        public IEFlightRules FlightRules { get; }
        public IEATCTypeOfFlight TypeOfFlight { get; }
        public bool ShowAllRouteTypes { get; }
        public int MelMaxFlightlevel { get; }
    }
}
