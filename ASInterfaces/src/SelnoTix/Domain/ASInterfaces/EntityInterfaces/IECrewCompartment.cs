/*
 * Returns the crew of a compartment as an enumerable sequence.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IECrewCompartment
    {
        IEnumerable<IECrew> GetCrew();
    }
}
