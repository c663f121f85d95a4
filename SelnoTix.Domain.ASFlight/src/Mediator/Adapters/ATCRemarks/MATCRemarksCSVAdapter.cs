using System.Collections.Generic;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightATCRemarks;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.ATCRemarks
{
    /// <summary>
    /// The account's ATC remark rules, rmk18.csv (13 columns): the flights (columns 1-4), the type of
    /// flight (5), the item 18 remark (6) and ONLY (7).
    /// </summary>
    public class MATCRemarksCSVAdapter : IMATCRemarksAdapter
    {
        private readonly string m_File;

        public MATCRemarksCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "rmk18.csv");
        }

        public IEnumerable<EATCRemarks> GetATCRemarks() =>
            MFlightRuleCSVReader.ReadRules(m_File, 13, r => new EATCRemarks { TypeOfFlight = r[4].Trim(), ATCRemark = r[5].Trim(), Only = r[6].Trim() });
    }
}
