using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASRoute.FlightRouteController
{
    /// <summary>
    /// Makes the route controller of one leg (departure to destination at the departure time).
    /// </summary>
    public interface IFlightRouteControllerFactory
    {
        IFlightRouteController CreateFlightRouteController(IUser user, DateTime departureTime, IAirport departureAirport, IAirport destinationAirport);
    }

    /// <summary>
    /// Where the domain finds the route controller factory the application registers.
    /// </summary>
    public static class FlightRouteControllerFactoryLocator
    {
        public static IFlightRouteControllerFactory ControllerFactory { get; set; } = new FlightRouteControllerFactory();
    }
}
