using System.Collections.Generic;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.Email;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Email
{
    /// <summary>
    /// The account's e-mail recipient rules, email.csv (14 columns): the flights (columns 1-4) and
    /// the recipients' addresses (5).
    /// </summary>
    public class MEmailCSVAdapter : IMEmailAdapter
    {
        private readonly string m_File;

        public MEmailCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "email.csv");
        }

        public IEnumerable<EEmail> GetEmails() =>
            MFlightRuleCSVReader.ReadRules(m_File, 14, r => new EEmail { Recipients = r[4].Split(new[] { ' ', ',' }, System.StringSplitOptions.RemoveEmptyEntries) });
    }
}
