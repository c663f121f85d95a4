/*
 * A route point's position, point id and name.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IERoutePoint
    {
        SelnoTix.Utility.ASGeometry.Primitives.ASPoint Position { get; }
        string PointId { get; }
        string Name { get; }
    }
}
