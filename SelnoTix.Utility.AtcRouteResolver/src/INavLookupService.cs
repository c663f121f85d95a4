/*
 * Navigation data lookups: airports, tests that classify a route token as SID, STAR, airway,
 * waypoint or user-defined waypoint, and retrieval of points, airways and candidate SID or STAR
 * paths. SID and STAR queries also take the neighbouring token (next for a SID, prev for a STAR)
 * and the airport, with a runway that defaults to empty.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver
{
    public interface INavLookupService
    {
        RoutePoint GetAirport( string airport );

        bool IsSID( string atcRouteElement, string dep );

        bool IsSTAR( string atcRouteElement, string dest );

        bool IsAirway( string atcRouteElement );

        bool IsWaypoint( string atcRouteElement );

        bool IsUserDefinedWaypoint( string atcRouteElement );

        IEnumerable<RoutePoint> GetUserDefinedWaypoint( string atcRouteElement );
   
        IEnumerable<RoutePoint> GetNavPoint( string atcRouteElement );

        Airway GetAirway( string atcRouteElement );

        IEnumerable<IPath> GetSid( string sid, string next, string dep, string rw = "" );

        IEnumerable<IPath> GetStar( string star, string prev, string dest, string rw = "" );
    }
}
