/*
 * Returns the IEIndex for a given flight specification.
 */
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMIndexManager
    {
        EntityInterfaces.IEIndex GetIndex(EntityInterfaces.IEFlightSpecification flightSpecification);
    }
}
