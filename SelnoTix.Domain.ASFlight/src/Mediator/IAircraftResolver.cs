/*
 * Contract that resolves an aircraft entity from an FLTFile together with a user account.
 */
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    public interface IAircraftResolver
    {
        IEAircraft ResolveAircraft(FLTFile file, IAccount account);
    }
}
