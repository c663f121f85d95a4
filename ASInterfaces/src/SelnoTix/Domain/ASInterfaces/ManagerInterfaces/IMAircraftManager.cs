/*
 * Returns the aircraft repository; reload is false when the caller leaves it out.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMAircraftManager
    {
        IMAircraftRepository GetAircraftRepository(bool reload = false);
    }
}
