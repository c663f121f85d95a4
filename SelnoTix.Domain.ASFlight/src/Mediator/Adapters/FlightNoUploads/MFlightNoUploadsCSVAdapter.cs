using System.Collections.Generic;
using System.IO;
using SelnoTix.Domain.ASFlight.Entity.FlightNoUpload;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FlightNoUploads
{
    /// <summary>
    /// The account's no-upload rules, NoUpload.csv (8 columns) in the account folder: the flights
    /// never uploaded by themselves.
    /// </summary>
    public class MFlightNoUploadsCSVAdapter : IMFlightNoUploadsAdapter
    {
        private readonly string m_File;

        public MFlightNoUploadsCSVAdapter(string accountDirectory)
        {
            m_File = Path.Combine(accountDirectory, "NoUpload.csv");
        }

        public IEnumerable<EFlightNoUpload> GetNoUploads() =>
            MFlightRuleCSVReader.ReadRules(m_File, 8, r => new EFlightNoUpload());
    }
}
