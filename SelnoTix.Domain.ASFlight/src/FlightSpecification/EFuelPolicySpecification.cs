using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight
{
    /// <summary>
    /// A fuel policy specification of the account, as its adapter reads it.
    /// </summary>
    public class EFuelPolicySpecification : IEFuelPolicySpecification
    {
    }
}
