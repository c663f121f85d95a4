using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// The role of a route in a flight (destination, alternates, PDP, reclearance...)
    /// </summary>
    public enum SpecificRouteType
    {
        Primary, Standard, First, Second, Decision,
        Destination, DestinationAirport, DESTINATION,
        Alternate1, Alternate2, AlternateAirport, AlternateRoute1, AlternateRoute2,
        Alternate1FlightRoute, Alternate2FlightRoute, FIRSTALT, SECONDALT, NONJARALT1, NONJARALT2,
        DepartureAlternate, DALTERNATIVE, TakeOffAlternate, TakeOffAlternateRoute,
        PDP, PDPFrom, RIFDestination, ReclearanceDestination
    }

    /// <summary>
    /// Where a route comes from: its kind and the short name written to the flight file. Each
    /// read of a predefined source gives a new instance, so a route may rename its own; sources
    /// are equal when kind and name are.
    /// </summary>
    public class ERouteSource
    {
        public ERouteSource(string shortName, RouteTypeFlags routeType)
        {
            ShortName = shortName;
            RouteType = routeType;
        }

        public static ERouteSource CompanyRouteSource => new ERouteSource("Company", RouteTypeFlags.Default);
        public static ERouteSource CustomRouteSource => new ERouteSource("Custom", RouteTypeFlags.Custom);
        public static ERouteSource FastroutingRouteSource => new ERouteSource("Fastrouting", RouteTypeFlags.Fastrouting);

        public string ShortName { get; set; }

        public RouteTypeFlags RouteType { get; }

        public override bool Equals(object obj)
        {
            var other = obj as ERouteSource;
            return other != null && other.RouteType == RouteType && other.ShortName == ShortName;
        }

        public override int GetHashCode()
        {
            return RouteType.GetHashCode() ^ (ShortName ?? "").GetHashCode();
        }

        public static bool operator ==(ERouteSource a, ERouteSource b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(ERouteSource a, ERouteSource b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return ShortName;
        }
    }

    /// <summary>
    /// Where the SID or STAR of a route was chosen
    /// </summary>
    public class SidStarSource
    {
        public SidStarSource(ProcedureSourceType procedureType)
        {
            ProcedureType = procedureType;
        }

        public ProcedureSourceType ProcedureType { get; }

        /// <summary>How the source is shown beside the procedure: nothing when none or unknown.</summary>
        public string SourceDisplayText => ProcedureType == ProcedureSourceType.None || ProcedureType == ProcedureSourceType.Unknown ? string.Empty
            : ProcedureType == ProcedureSourceType.CompanyMissedApproach ? "Company missed approach" : ProcedureType.ToString();
    }
}
