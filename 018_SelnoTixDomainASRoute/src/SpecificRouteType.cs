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
    /// Where a route comes from
    /// </summary>
    public enum ERouteSource
    {
        CompanyRouteSource,
        CustomRouteSource,
        FastroutingRouteSource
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
    }
}
