/*
 * Pulls the value of a named subfield, such as PBN/ or NAV/, out of an aircraft's
 * other-information items. GetSubFieldValue joins the Information texts of the non-null items with
 * spaces, then ExtractSubFieldValue finds every subfield header using a shared compiled regex. It
 * returns the text after each header with the wanted name, up to the next header. Null means there
 * were no items or no such header.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

// ATCInfo and I18 parser
namespace SelnoTix.Controller.RouteDataController.RouteService
{
    internal static class AtcItem18Helper
    {
        /// <summary>
        /// A header is three or four letters plus a slash, either at the start or after one
        /// whitespace character, or STAYINFO plus a digit and a slash. The whitespace is part of
        /// the match, and any such word inside a value, like ' ABC/', ends the previous value.
        /// </summary>
        private static readonly Regex regexSubFields = new Regex(
            "(^[A-Z]{3,4}\\/|\\s[A-Z]{3,4}\\/|\\s?STAYINFO[0-9]\\/)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public static string GetSubFieldValue(
            string subFieldName,
            IList<IEATCOtherInfo> otherInfoItems)
        {
            if (otherInfoItems != null &&
                otherInfoItems.Any())
            {
                // Null items are skipped, and a null Information becomes an empty piece in
                // string.Join.
                var joinedInfoItems = string.Join(" ",
                    otherInfoItems.Where(i => i != null)
                        .Select(i => i.Information)).Trim();

                return ExtractSubFieldValue(subFieldName, joinedInfoItems);
            }

            return null;
        }

        private static string ExtractSubFieldValue(string subFieldName, string joinedInfoItems)
        {
            subFieldName = subFieldName + "/";

            var matches = regexSubFields.Matches(joinedInfoItems);
            if (matches.Count > 0)
            {
                var values = new List<string>();

                for (var j = 0; j < matches.Count; j++)
                {
                    var currentMatch = matches[j];

                    // The trimmed match is compared exactly and case-sensitively, so a lowercase
                    // 'pbn/' header found by the case-insensitive regex acts only as a boundary
                    // and is never returned.
                    if (subFieldName == currentMatch.Value.Trim())
                    {
                        if (j < matches.Count - 1)
                        {
                            var nextMatch = matches[j + 1];
                            // Example: in 'PBN/A1B2 NAV/RNVD1', PBN/ is at 0 with length 4 and '
                            // NAV/' is at 8, so len = 8 - 0 - 4 = 4 and the value is 'A1B2'. The
                            // last header takes the rest, 'RNVD1'.
                            var len = nextMatch.Index - currentMatch.Index - currentMatch.Value.Length;
                            values.Add(joinedInfoItems.Substring(currentMatch.Index + currentMatch.Value.Length, len));
                        }
                        else
                        {
                            values.Add(joinedInfoItems.Substring(currentMatch.Index + currentMatch.Value.Length));
                        }
                    }
                }

                if (values.Count > 0)
                {
                    return string.Join(" ", values);
                }
            }

            return null;
        }
    }
}
