/*
 * Supplies a display coordinate and a display name, plus extra display info, which is the only
 * settable member.
 */
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IAirportVisualizationItem
    {
        ICoordinate DisplayCoordinate { get; }
        string DisplayName { get; }
        string AdditionalDisplayInfo { get; set; }
    }
}
