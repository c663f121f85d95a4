/*
 * Declares a read-only view of one ATC route point: its identity, latitude and longitude, point
 * kind and source, and the route values attached to it, such as level, speed and two distances.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.NavLookup
{
    /// <summary>
    /// A point of an ATC route in the domain model (see <see cref="AtcRoutePoint"/>).
    /// </summary>
    public interface IATCRoutePoint
    {
        string Identifier { get; }
        string Name { get; }
        double Lat { get; }
        double Lon { get; }
        NavPointType Type { get; }
        NavPointSource Source { get; }
        VHFNavaidType VHFNavAidType { get; }
        string ATCSource { get; }
        string FIR { get; }
        /// <summary>
        /// Magnetic variation, flight level and speed are strings, not numbers, so callers must
        /// parse them before any arithmetic.
        /// </summary>
        string MagneticVariation { get; }
        string CruiseTable { get; }
        string FL { get; }
        string Speed { get; }
        string Connection { get; }
        double Distance_previous { get; }
        double Distance_accumulated { get; }
    }
}
