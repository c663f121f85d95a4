/*
 * Returns the SID/STAR availability entries for a given flight specification as a sequence.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMSIDSTARAvailabilityManager
    {
        IEnumerable<IESIDSTARAvailability> GetSIDSTARAvailability(IEFlightSpecification flightSpecification);
    }
}
