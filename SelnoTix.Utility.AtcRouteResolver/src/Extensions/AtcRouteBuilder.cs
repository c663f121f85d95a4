/*
 * Turns resolved points and the formatted ATC route into a result: partial success when token
 * errors exist, success otherwise. A null error list makes the null-conditional comparison false,
 * so it counts as no errors.
 */
using System.Collections.Generic;
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Utility.AtcRouteResolver.Extensions
{
    static class AtcRouteBuilder
    {
        public static ResolveResult BuildRouteResult( this List<RoutePoint> points, string formattedAtcRoute, List<AtcTokenError> errorList )
        {
            if( errorList?.Count > 0 ) return new ResolvePartialSuccess( points, formattedAtcRoute, errorList );
            else return new ResolveSuccess( points, formattedAtcRoute );
        }
    }
}
