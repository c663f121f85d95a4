using System.Collections.Generic;
using SelnoTix.Domain.ASRoute.Validation;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>The routes found but not valid for upload while the dispatch chose a flight's routes, by the airport they lead to.</summary>
    public class AutoDispatchNonValidRoutes
    {
        public List<RouteValidationResult> DestinationRouteValidationResults { get; set; }
        public List<RouteValidationResult> Alternate1RouteValidationResults { get; set; }
        public List<RouteValidationResult> Alternate2RouteValidationResults { get; set; }
    }
}
