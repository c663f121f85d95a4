/*
 * Gives the flight manager the account's auto-upload rules, read from autoupload.csv in the given
 * directory. Each call hands MFlightRuleCSVReader.ReadRules the path, the column count and a
 * factory for the entities.
 */
using System.Collections.Generic;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightAutoUpload;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FlightAutoUpload
{
    /// <summary>
    /// The account's auto-upload rules, autoupload.csv (4 columns): the flights to upload by
    /// themselves.
    /// </summary>
    public class MFlightAutoUploadCSVAdapter : IMFlightAutoUploadAdapter
    {
        private readonly string m_File;

        public MFlightAutoUploadCSVAdapter(string directory, IUser user)
        {
            // The path is fixed at construction, so a later change of directory needs a new
            // adapter.
            m_File = Path.Combine(directory, "autoupload.csv");
        }

        /// <summary>
        /// The factory reads no column of the row and adds no field of its own to the entity.
        /// </summary>
        public IEnumerable<EFlightAutoUpload> GetAutoUploads() =>
            MFlightRuleCSVReader.ReadRules(m_File, 4, r => new EFlightAutoUpload());
    }
}
