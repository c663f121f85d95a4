/*
 * Returns the emails for a flight specification, either all of them as a sequence or a single one.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMEmailManager
    {
        IEnumerable<IEEmail> GetEmails(IEFlightSpecification flightSpec);
        IEEmail GetEmail(IEFlightSpecification flightSpec);
    }
}
