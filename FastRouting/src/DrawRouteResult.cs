/*
 * Holds two integer flight levels, an actual and an ATC one.
 */
namespace FastRouting
{
    public class DrawRouteResult
    {
        public int ActualFlightlevel { get; set; }
        public int ActualATCFlightlevel { get; set; }
    }
}
