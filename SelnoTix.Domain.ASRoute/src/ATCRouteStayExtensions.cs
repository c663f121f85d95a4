using System.Linq;
using System.Text.RegularExpressions;

namespace SelnoTix.Domain.ASRoute
{
    public static class ATCRouteStayExtensions
    {
        /// <summary>
        /// Writes the stay duration (hhmm) into the route's first stay item: "STAY1" or "STAY1/0100"
        /// becomes "STAY1/0130". An empty duration, or a route without a stay, is left as it is.
        /// </summary>
        public static string SetStayDurationInATCRoute(this string atcRoute, string stayTime)
        {
            if (string.IsNullOrWhiteSpace(atcRoute) || string.IsNullOrWhiteSpace(stayTime))
            {
                return atcRoute;
            }
            var stay = new Regex(@"^(STAY\d+)(/\d{4})?$", RegexOptions.IgnoreCase);
            var items = atcRoute.Split(' ').ToList();
            var index = items.FindIndex(i => stay.IsMatch(i));
            if (index >= 0)
            {
                items[index] = stay.Match(items[index]).Groups[1].Value + "/" + stayTime.Trim();
            }
            return string.Join(" ", items);
        }
    }
}
