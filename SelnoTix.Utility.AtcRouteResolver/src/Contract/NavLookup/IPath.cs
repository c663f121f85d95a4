/*
 * Describes a candidate path: its points, total length, and the runway it attaches to with that
 * runway's coordinates.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup
{
    public interface IPath
    {
        List<RoutePoint> Points { get; }
        double Length { get; }

        string RunwayIdentifier { get; }
        double RunwayLat { get; }
        double RunwayLon { get; }
    }
}
