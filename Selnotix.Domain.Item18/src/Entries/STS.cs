/*
 * Holds a set of STSCodes parsed from space-separated tokens and prints them space-separated in
 * ascending enum value order. A "None" token overrides all others. Create then keeps only None,
 * and IsEnabled reports false for such a set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selnotix.Domain.Item18.Entries
{
    public class STS : Item18Entry<HashSet<STSCodes>>
    {
        public STS(HashSet<STSCodes> value, Item18Sources source) : base(value, source)
        {
        }

        public override bool IsEnabled() => !Value.Contains(STSCodes.None);

        public override string ToString()
        {
            var parts = new List<string>();
            foreach (STSCodes sType in System.Enum.GetValues(typeof(STSCodes)))
            {
                if (Value.Contains(sType))
                    parts.Add(System.Enum.GetName(typeof(STSCodes), sType));
            }
            return string.Join(" ", parts);
        }

        public static STS Create(string sts, Item18Sources source)
        {
            var parts = sts.Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            var stses = new List<STSCodes>();
            // This check covers all tokens up front, so "SAR None HUM" yields just {None} wherever
            // None appears.
            var containsNone = parts.Contains(STSCodes.None.ToString());
            foreach (var part in parts)
            {
                if (System.Enum.TryParse(part, out STSCodes sSts))
                {
                    if (containsNone)
                    {
                        if (sSts == STSCodes.None)
                        {
                            // The list is replaced rather than appended to, which keeps a single
                            // None even if the token repeats.
                            stses = new List<STSCodes> { sSts };
                        }
                    }
                    else
                    {
                        stses.Add(sSts);
                    }
                }
            }
            // Unknown tokens are skipped. If nothing parses, the result is null rather than an
            // empty entry.
            return stses.Any() ? new STS(new HashSet<STSCodes>(stses), source) : null;
        }
    }
}
