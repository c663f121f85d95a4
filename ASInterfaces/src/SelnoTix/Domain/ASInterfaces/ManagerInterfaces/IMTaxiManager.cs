/*
 * Offers a single Recalculate call that takes a flight specification and returns void.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMTaxiManager
    {
        void Recalculate(IEFlightSpecification flightSpecification);
    }
}
