/*
 * Finds candidate en-route alternate airports for a flight. It places a decision point at the 0.75
 * fraction of the flight path polyline and searches a circle around that point whose radius is
 * 0.20 of the polyline's length. All four public search methods follow the same steps. Each
 * returns an empty list when the spec, aircraft, radius or point is missing. Otherwise it asks the
 * lazily created AirportManager for airports inside the circle, removes the flight's departure and
 * destination airports, and orders the rest by distance from the decision point. The variants
 * differ in two ways: whether they search by a search string or within a caller's airport list,
 * and whether the aircraft type's minimum runway length is applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Timers;

using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASGeometry.Shapes;
using SelnoTix.Utility.ASUnits.Length;
using CErrorController;

namespace SelnoTix.Controller.FlightDataController.ReducedContingencyFuel
{
    public class ERAHandler : ContingencyFuelHandlerBase, IEERAHandler, IEFlightDataFillerHandler
    {
        /// <summary>
        /// Shared by every instance; each search opens a named timer on it and marks the point
        /// where the manager's search returns.
        /// </summary>
        private static readonly ASLog s_log = ASLogManager.Instance.GetLogger(typeof(ERAHandler));
        
        // ERA Criteria
        /// <summary>
        /// ERA fraction before arriving at the decision point
        /// </summary>
        protected static readonly double ERA_FRACTION_CENTER_POINT = 0.75; // 75% through the flight
        /// <summary>
        /// ERA fraction relative to the length of the whole flight
        /// </summary>
        protected static readonly double ERA_FRACTION_RADIUS = 0.20; // 20%

        private AirportManager m_AirportManagerInstance = null;
        /// <summary>
        /// The manager is created on first read from the departure time and user current at that
        /// moment, then kept for the handler's life. A later change to FlightSpec.DepartureTime or
        /// User does not reach it.
        /// </summary>
        private AirportManager AirportManagerInstance
        {
            get
            {
                if (m_AirportManagerInstance == null)
                {
                    m_AirportManagerInstance = AirportManager.GetInstance(FlightSpec.DepartureTime, User);
                }
                return m_AirportManagerInstance;
            }
        }

        public ERAHandler(IEFlightSpecification iFlightSpec, EFlightLog iFlightLog)
            : base(iFlightSpec, iFlightLog)
        {

        }
                
        #region Implementation of IEERAHandler

        /// <summary>
        /// Searches by searchString with the aircraft type's minimum runway length as a filter.
        /// Returns an empty list, not null, in four cases: FlightSpec is null, Aircraft is null,
        /// the radius is 0 (no polyline or a zero-length one), or there is no decision point.
        /// </summary>
        public IEnumerable<IAirport> GetERAAirports(string searchString)
        {
            IEnumerable<IAirport> airportList = new List<IAirport>();

            if (FlightSpec == null || Aircraft == null)
                return airportList;

            var searchRadius = GetSearchRadius();
            var decisionMeter = GetDecisionPoint();

            if (searchRadius == 0d || decisionMeter == null) return airportList;

            using (var timer = s_log.GetTimer("Getting ERA airports"))
            {
                airportList = AirportManagerInstance.GetAirportsFromSpatialSearch(searchString, decisionMeter, searchRadius, Aircraft.Type.MinRunwayLength);
                
                timer.PrintInterMediatePoint("Controller search done");
                // ERA now takes departure and destination as well as user ERA included,
                // so need to remove them here
                var DepandDestAirports = new List<IAirport>();
                DepandDestAirports.Add(FlightSpec.DepartureAirport);
                DepandDestAirports.Add(FlightSpec.DestinationAirport);
                
                // Except compares using IAirport's equality and also collapses duplicate airports.
                // It is deferred, so the removal and the sort run when the caller enumerates the
                // result, after the timer has been disposed.
                airportList = airportList.Except(DepandDestAirports);

                return sortAirports(searchString, airportList, decisionMeter.Coordinate);
            }
        }

        /// <summary>
        /// Same steps and empty-list cases as GetERAAirports, except that ASLength.Zero is passed
        /// as the minimum runway length in place of the aircraft type's value.
        /// </summary>
        public IEnumerable<IAirport> GetERAAirports_NoRunwayLengthFilter(string searchString)
        {
            IEnumerable<IAirport> airportList = new List<IAirport>();

            if (FlightSpec == null || Aircraft == null)
                return airportList;

            var searchRadius = GetSearchRadius();
            var decisionMeter = GetDecisionPoint();

            if (searchRadius == 0d || decisionMeter == null) return airportList;

            using (var timer = s_log.GetTimer("Getting ERA airports"))
            {
                airportList = AirportManagerInstance.GetAirportsFromSpatialSearch(searchString, decisionMeter, searchRadius, ASLength.Zero);
                timer.PrintInterMediatePoint("Controller search done");
                // ERA now takes departure and destination as well as user ERA included,
                // so need to remove them here
                var DepandDestAirports = new List<IAirport>();
                DepandDestAirports.Add(FlightSpec.DepartureAirport);
                DepandDestAirports.Add(FlightSpec.DestinationAirport);

                airportList = airportList.Except(DepandDestAirports);

                return sortAirports(searchString, airportList, decisionMeter.Coordinate);
            }
        }
        
        /// <summary>
        /// Looks only among the caller's airportList instead of using a search string; the radius,
        /// runway length, exclusion and ordering match GetERAAirports. The search string passed to
        /// sortAirports is null, which this class's sortAirports does not use.
        /// </summary>
        public IEnumerable<IAirport> GetUserERAAirports(List<IAirport> airportList)
        {
            IEnumerable<IAirport> airlist = new List<IAirport>();

            if (FlightSpec == null || Aircraft == null)
                return airlist;

            var searchRadius = GetSearchRadius();
            var decisionMeter = GetDecisionPoint();

            if (searchRadius == 0d || decisionMeter == null) return airlist;

            using (var timer = s_log.GetTimer("Getting User ERA airports"))
            {
                airlist = AirportManagerInstance.GetAirportsFromUserERASearch(airportList, decisionMeter, searchRadius, Aircraft.Type.MinRunwayLength);
                timer.PrintInterMediatePoint("Controller search done");
                var DepandDestAirports = new List<IAirport>();
                DepandDestAirports.Add(FlightSpec.DepartureAirport);
                DepandDestAirports.Add(FlightSpec.DestinationAirport);

                airlist = airlist.Except(DepandDestAirports);
                return sortAirports(null, airlist, decisionMeter.Coordinate);
            }
        }

        /// <summary>
        /// Same as GetUserERAAirports, except that ASLength.Zero is passed as the minimum runway
        /// length.
        /// </summary>
        public IEnumerable<IAirport> GetUserERAAirports_NoRunwayLengthFilter(List<IAirport> airportList)
        {
            IEnumerable<IAirport> airplist = new List<IAirport>();
            
            if (FlightSpec == null || Aircraft == null)
                return airplist;

            var searchRadius = GetSearchRadius();
            var decisionMeter = GetDecisionPoint();

            if (searchRadius == 0d || decisionMeter == null) return airplist;

            using (var timer = s_log.GetTimer("Getting User ERA airports"))
            {
                airplist = AirportManagerInstance.GetAirportsFromUserERASearch(airportList, decisionMeter, searchRadius, ASLength.Zero);
                timer.PrintInterMediatePoint("Controller search done");
                var DepandDestAirports = new List<IAirport>();
                DepandDestAirports.Add(FlightSpec.DepartureAirport);
                DepandDestAirports.Add(FlightSpec.DestinationAirport);

                airplist = airplist.Except(DepandDestAirports);
                return sortAirports(null, airplist, decisionMeter.Coordinate);
            }
        }

        #endregion Implementation of IEERAHandler

        #region ContingencyFuelHandlerBase
        
        /// <summary>
        /// Base-class hooks that return the ERA fractions; GetSearchRadius reads the radius through
        /// this hook.
        /// </summary>
        protected override double GetFlightPathFractionCenterPoint()
        {
            return ERA_FRACTION_CENTER_POINT;
        }

        protected override double GetFlightPathFractionRadius()
        {
            return ERA_FRACTION_RADIUS;
        }
        #endregion ContingencyFuelHandlerBase

        /// <summary>
        /// Get the point on the route where the specific engine fails
        /// </summary>
        /// <returns>The position on the route, or null if no position found</returns>
        public override ICoordinate GetDecisionPosition()
        {
            // Unwraps the coordinate of GetDecisionPoint, so null passes through when there is no
            // polyline or no point on it.
            ICoordinate decisionMeter = null;
            var point = GetDecisionPoint();
            if (point != null)
            {
                decisionMeter = point.Coordinate;
            }
            return decisionMeter;
        }

        /// <summary>
        /// Get intermediate point on the route at the specified fraction of the whole ROUTE
        /// </summary>
        /// <returns>A point on the route, or null if no point was found along the route</returns>
        public override ASPoint GetDecisionPoint()
        {
            ASPoint a = null;
            ASPolyline ln = GetFlightPathAsPolyLine();
            if (ln == null)
            {
                return a;
            }
            // Uses the constant directly rather than GetFlightPathFractionCenterPoint, so a
            // subclass overriding that hook does not move this point.
            a = ln.CalculateIntermediatePoint(ERA_FRACTION_CENTER_POINT);
            return a;
        }

        /// <summary>
        /// The radius is the polyline length times the radius fraction: a path 1000 units long
        /// gives 1000 × 0.20 = 200 in the same units. It stays 0 when there is no polyline, and
        /// callers treat 0 as "do not search".
        /// </summary>
        private double GetSearchRadius()
        {
            double result = 0;
            var pl = GetFlightPathAsPolyLine();
            if (pl == null)
                return result;
            result = pl.Length * GetFlightPathFractionRadius();
            return result;
        }
        
        #region Sorting helper methods

        /// <summary>
        /// Sort the airports by distance
        /// </summary>
        protected override IEnumerable<IAirport> sortAirports(string searchString, IEnumerable<IAirport> airports, ICoordinate refPosition)
        {
            // Nearest airport comes first. OrderBy is stable, so airports at equal distance keep
            // the search's order; searchString has no effect here.
            return airports.OrderBy(airport => airport.Position.CalcDistanceTo(refPosition, true));
        }

        #endregion
    }
}
