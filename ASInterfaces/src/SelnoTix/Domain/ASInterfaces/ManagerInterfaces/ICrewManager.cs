/*
 * Hands out a crew repository for a given ILocation.
 */
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface ICrewManager
    {
        EntityInterfaces.IECrewRepository GetRepository(EntityInterfaces.ILocation location);
    }
}
