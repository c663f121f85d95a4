using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.ASRoute.FlightRouteController.FlightRouteHelper
{
    /// <summary>Where the route editors find the route helper.</summary>
    public static class FlightRouteHelperLocator
    {
        public static FlightRouteHelper Helper { get; set; } = new FlightRouteHelper();
    }

    /// <summary>Edits of a route's ATC route text.</summary>
    public class FlightRouteHelper
    {
        /// <summary>The DCT items at the end of the ATC route are dropped, so the route ends at its last point.</summary>
        public void RemoveDCTFromEndOfRoute(EFlightRoute route)
        {
            if (route == null)
            {
                return;
            }
            var items = new List<string>((route.ATCRoute ?? string.Empty).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
            while (items.Count > 1 && items.Last() == EFlightRoute.DCTString)
            {
                items.RemoveAt(items.Count - 1);
            }
            route.ATCRoute = string.Join(" ", items);
        }
    }
}
