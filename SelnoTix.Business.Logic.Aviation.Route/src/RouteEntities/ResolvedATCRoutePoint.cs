/*
 * Holds one point of a resolved route as plain settable data: its position, kind and source,
 * airspace details, level band and how it is reached from the previous point, with no logic of its
 * own.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Business.Logic.Aviation.Route.RouteEntities
{
    /// <summary>
    /// A point of a resolved ATC route with the kind of point, how it is reached from the previous
    /// one and its level limits.
    /// </summary>
    public class ResolvedATCRoutePoint
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }
        public NavPointType Type { get; set; }
        public NavPointSource Source { get; set; }
        public VHFNavaidType VHFNavaidType { get; set; }
        public string ATCSource { get; set; }
        public string FIR { get; set; }
        public string IcaoAreaCode { get; set; }
        public bool IsBorderCrossing { get; set; }
        public string MagneticVariation { get; set; }
        public string CruiseTable { get; set; }
        public int LowerLevel { get; set; }
        public int UpperLevel { get; set; }
        public string FL { get; set; }
        public string FlightRules { get; set; }
        public string StayInfo { get; set; }
        public string ConnectionFromPrevious { get; set; }
        public ResolvedRouteConnectionType ConnectionType { get; set; }
        public double CourseFromPrevious { get; set; }
        /// <summary>
        /// RouteValidator takes each route's distance from Lat and Lon alone, summing the
        /// great-circle legs between consecutive points in nautical miles, so these two distance
        /// fields never enter its result.
        /// </summary>
        public double Distance_previous { get; set; }
        public double Distance_accumulated { get; set; }
    }
}
