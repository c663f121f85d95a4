using System.Linq;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules
{
    public abstract partial class EFlightRule
    {
        /// <summary>
        /// The ATC route as filed under these rules: under VFR-then-IFR (Z) the change to IFR,
        /// "/N&lt;speed&gt;F&lt;level&gt; IFR", follows the first point of the route (not a DCT) unless the route has it.
        /// </summary>
        public string FormatATCRoute(string atcRoute)
        {
            var route = (atcRoute ?? string.Empty).Trim();
            if (m_type != FlightRulesType.Z || route.Contains(" IFR"))
            {
                return route;
            }
            var items = route.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
            var first = items.FindIndex(i => i != "DCT");
            if (first < 0)
            {
                return route;
            }
            items[first] = string.Format("{0}/N{1:0000}F{2:000}", items[first], Speed, Flightlevel);
            items.Insert(first + 1, "IFR");
            return string.Join(" ", items);
        }
    }
}
