/*
 * Exposes an organized track route point as a name and an ISphericalCoordinate position.
 */
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASInterfaces.Entity_Interfaces
{
    public interface IEOrganizedTrackRoutePoint
    {
        string Name { get; }
        ISphericalCoordinate Position { get; }
    }
}
