/*
 * Gives the index manager the account's index rules, read from index.csv through
 * MFlightRuleCSVReader.ReadRules. The adapter sets the numeric fields and the weight unit of each
 * rule from columns 5 to 8. A field that is not a number fails the whole read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.Index;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.Index
{
    /// <summary>
    /// The account's index rules, index.csv (8 columns): the flights (columns 1-4), reference point
    /// (5), divisor (6), constant (7) and weight unit (8, L for pounds, else kilograms).
    /// </summary>
    public class MIndexCSVAdapter : IMIndexAdapter
    {
        private readonly string m_File;

        public MIndexCSVAdapter(string directory, IUser user)
        {
            m_File = Path.Combine(directory, "index.csv");
        }

        /// <summary>
        /// The row is zero-based, so r[4] to r[7] are columns 5 to 8. The weight unit is kept
        /// trimmed, as written.
        /// </summary>
        public IEnumerable<EIndex> GetIndexes() =>
            MFlightRuleCSVReader.ReadRules(m_File, 8, r => new EIndex
            {
                ReferencePoint = Number(r[4]),
                DividedBy = Number(r[5]),
                Add = Number(r[6]),
                WeightUnit = r[7].Trim()
            });

        /// <summary>
        /// Parses with the invariant culture and Float style, so "1.5" and "2e3" parse, but "1,5"
        /// and an empty field throw. The error names the file and the bad field.
        /// </summary>
        private double Number(string field)
        {
            double value;
            if (!double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new InvalidDataException(string.Format("'{0}' - '{1}' is no number", Path.GetFileName(m_File), field));
            return value;
        }
    }
}
