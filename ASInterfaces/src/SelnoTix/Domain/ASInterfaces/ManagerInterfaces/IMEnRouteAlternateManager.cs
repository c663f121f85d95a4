/*
 * Checks an en-route alternate for a flight specification with an IEERAHandler and answers with an
 * int, not a bool.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMEnRouteAlternateManager
    {
        int IsEnRouteAlternateValid(IEFlightSpecification flightSpecification, IEERAHandler eraHandler);
    }
}
