/*
 * Exposes UserSpecifiedAFTNAdresses through the IEFlightSpecification interface, typed as
 * IAFTNAddressesCollection.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        IAFTNAddressesCollection IEFlightSpecification.UserSpecifiedAFTNAdresses => UserSpecifiedAFTNAdresses;
    }
}
