/*
 * Extends the string-keyed generic adapter for fuel policy specifications with a call that returns
 * them as a concrete list.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    public interface IMFuelPolicySpecificationAdapter : IMGenericAdapter<string, IEFuelPolicySpecification>
    {
        List<EFuelPolicySpecification> GetFuelPolicySpecifications();
    }
}
