using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.Email
{
    /// <summary>
    /// An e-mail recipient rule of the account (email.csv).
    /// </summary>
    public class EEmail : IEEmail
    {
    }
}
