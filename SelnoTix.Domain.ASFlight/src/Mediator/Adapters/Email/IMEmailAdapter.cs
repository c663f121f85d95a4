/*
 * Contract that returns the email entities an implementing adapter supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.Email;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Email
{
    public interface IMEmailAdapter
    {
         IEnumerable<EEmail> GetEmails();

    }
}
