/*
 * A load type's numeric id and display name.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IELoadType
    {
        int TypeId { get; }
        string Name { get; }
    }
}
