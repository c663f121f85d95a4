using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Domain.BorderIntersection.Entity
{
    /// <summary>
    /// What the border intersection service is asked: which crossings to work out, for which
    /// flight (its route points in RouteSpecification) and for which user.
    /// </summary>
    public class BorderIntersectionParameters : IBorderIntersectionRequest
    {
        public bool CalculateAllFIRIntersections { get; set; }
        public bool CalculateCountryBorderIntersections { get; set; }
        public IEnumerable<IAirspace> FirsToCalculateIntersections { get; set; }
        public FlightRouteSpecification RouteSpecification { get; set; }
        public IFlightSpecification FlightSpecification { get; set; }
        public string PPSName { get; set; }
        public string PPSUserName { get; set; }
    }

    /// <summary>The flight the crossings are worked out for, with its resolved route points in order.</summary>
    public class FlightRouteSpecification : IFlightSpecification
    {
        public FlightRoutePoint[] Points { get; set; }
        public string ATCRoute { get; set; }
        public string AircraftTailNumber { get; set; }
        public string DepartureAirport { get; set; }
        public string DestinationAirport { get; set; }
        public int? FlightLevel { get; set; }
        public string ICAOIdent { get; set; }
        public DateTime ScheduledTimeOfDeparture { get; set; }
        public string TypeOfAircraft { get; set; }
        public IFlightCalculationOptions CalculationOptions { get; set; }
    }

    /// <summary>The rows of one calculation: the route's way points and the crossings, by distance from the start.</summary>
    public class BorderIntersectionResult
    {
        public ObservableCollection<BorderIntersectionItem> Items { get; set; }
    }
}
