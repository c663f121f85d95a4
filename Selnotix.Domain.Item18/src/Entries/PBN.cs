/*
 * Holds a set of PBNCodes parsed from a run of unseparated two-character codes, and prints them
 * concatenated in ascending enum value order. Create drops NUL characters, cuts the rest into
 * pairs, keeps pairs that name a code, and returns null if none do.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Selnotix.Domain.Item18.Entries
{
    public class PBN : Item18Entry<HashSet<PBNCodes>>
    {
        public PBN(HashSet<PBNCodes> value, Item18Sources source) : base(value, source)
        {
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (PBNCodes pType in System.Enum.GetValues(typeof(PBNCodes)))
            {
                if (Value.Contains(pType)) builder.Append(System.Enum.GetName(typeof(PBNCodes), pType));
            }
            return builder.ToString();
        }

        public static PBN Create(string pbn, Item18Sources source)
        {
            // Each code is exactly two characters. A trailing odd character is lost to the integer
            // division, so "A1B2C" yields A1 and B2.
            var chunksize = 2;
            var cleanedPbn = pbn.Replace("\0", string.Empty);
            var parts = Enumerable.Range(0, cleanedPbn.Length / chunksize).Select(i => cleanedPbn.Substring(i * chunksize, chunksize));
            var pbns = new List<PBNCodes>();
            foreach (var part in parts)
            {
                // TryParse also accepts numeric pairs, so "12" becomes D1 (0x0C).
                if (System.Enum.TryParse(part, out PBNCodes pNav))
                {
                    pbns.Add(pNav);
                }
            }
            var result = pbns.Any() ? new PBN(new HashSet<PBNCodes>(pbns), source) : null;
            return result;
        }
    }
}
