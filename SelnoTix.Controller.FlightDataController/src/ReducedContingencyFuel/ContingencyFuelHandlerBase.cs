using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASGeometry.Shapes;

namespace SelnoTix.Controller.FlightDataController.ReducedContingencyFuel
{
    /// <summary>
    /// Base of the handlers that look for alternates around a point of the flight path, for the
    /// reduced contingency fuel: the flight, its calculated log (may be null) and the path flown.
    /// </summary>
    public abstract class ContingencyFuelHandlerBase
    {
        protected ContingencyFuelHandlerBase(IEFlightSpecification flightSpec, EFlightLog flightLog)
        {
            FlightSpec = flightSpec;
            FlightLog = flightLog;
        }

        protected IEFlightSpecification FlightSpec { get; }

        protected EFlightLog FlightLog { get; }

        protected IUser User => FlightSpec?.User;

        protected IEAircraft Aircraft => FlightSpec?.Aircraft;

        /// <summary>Where along the path (fraction of its length) the search circle is centred.</summary>
        protected abstract double GetFlightPathFractionCenterPoint();

        /// <summary>The search radius as a fraction of the path length.</summary>
        protected abstract double GetFlightPathFractionRadius();

        public abstract ICoordinate GetDecisionPosition();

        public abstract ASPoint GetDecisionPoint();

        protected abstract IEnumerable<IAirport> sortAirports(string searchString, IEnumerable<IAirport> airports, ICoordinate refPosition);

        /// <summary>
        /// From the departure airport over the resolved points of the route (the log's route when
        /// there is a log, else the flight's destination route; none: direct) to the destination
        /// airport. Null while either airport is missing.
        /// </summary>
        protected ASPolyline GetFlightPathAsPolyLine()
        {
            var departure = FlightSpec?.DepartureAirport?.Position;
            var destination = FlightSpec?.DestinationAirport?.Position;
            if (departure == null || destination == null)
            {
                return null;
            }
            EFlightRoute route = FlightLog?.Route ?? (FlightSpec as EFlightSpecification)?.FlightRoute;
            var points = new List<ICoordinate> { departure };
            if (route != null)
            {
                points.AddRange(route.GetCompleteRoutePath().Select(p => (ICoordinate)new ASSphereCoord2D(p.Lat, p.Lon)));
            }
            points.Add(destination);
            return new ASPolyline(points);
        }
    }
}
