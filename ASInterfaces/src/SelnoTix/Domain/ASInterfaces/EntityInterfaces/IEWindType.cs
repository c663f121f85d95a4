/*
 * Exposes a wind type's numeric TypeId, its Name and an IsForecastedType flag, all read-only.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEWindType
    {
        int TypeId { get; }
        string Name { get; }
        bool IsForecastedType { get; }
    }
}
