using System.Collections.Generic;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Validation;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    /// <summary>
    /// The route chosen for a leg by FlightRouteExtensionMethods.GetCheapestRoute (null when no
    /// candidate passed), the candidates that failed validation and, where the route-from setting
    /// asks for dynamic routes, how their generation went.
    /// </summary>
    public class CheapestRouteResult
    {
        public EFlightRoute CheapestRoute { get; set; }
        public DynamicRouteGenerationResult DynamicRouteGenerationResult { get; set; }
        public List<RouteValidationResult> NonValidRouteValidationResults { get; set; } = new List<RouteValidationResult>();
    }

    /// <summary>Whether routes were generated for the leg; the error code and text say why not.</summary>
    public class DynamicRouteGenerationResult
    {
        public bool Success { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorText { get; set; }
    }
}
