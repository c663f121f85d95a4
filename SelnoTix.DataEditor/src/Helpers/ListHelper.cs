/*
 * Finds which ListSeparators member occurs in a string and splits the string on it, taking each
 * member's description text as the separator. DetectSeparator tries comma before space, so a
 * string containing both is split on the comma description only. GetValueList returns a one-item
 * list holding the whole string when no separator description appears.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.DataEditor.ViewModel.Validation;
using EnumUtilities;

namespace SelnoTix.DataEditor.Helpers
{
    public class ListHelper
    {
        internal static bool DoesListContainSeparator(string list)
        {
            // Contains is called on list, so a null argument throws rather than returning false.
            return EnumHelper
                .GetAllValuesAndDescriptions(typeof(ListSeparators))
                .Any(s => list.Contains(s.Description.ToString()));
        }

        internal static bool DoesListContainSeparator(string list,
            ListSeparators listSeparator)
        {
            // First throws when no enum entry matches the requested value.
            var separator = EnumHelper.GetAllValuesAndDescriptions(typeof(ListSeparators))
                .First(s => (ListSeparators)s.Value == listSeparator);

            return list.Contains(separator.Description.ToString());
        }

        internal static string GetListSeparatorDescription(ListSeparators listSeparator)
        {
            return EnumHelper.GetAllValuesAndDescriptions(typeof(ListSeparators))
                .First(s => (int)s.Value == (int)listSeparator).Description.ToString();
        }

        internal static string DetectSeparator(string value)
        {
            if (DoesListContainSeparator(value, ListSeparators.CommaSeparator))
            {
                return GetListSeparatorDescription(ListSeparators.CommaSeparator);
            }

            if (DoesListContainSeparator(value, ListSeparators.SpaceSeparator))
            {
                return GetListSeparatorDescription(ListSeparators.SpaceSeparator);
            }

            return string.Empty;
        }

        internal static IEnumerable<string> GetValueList(string value)
        {
            var validationRanges = new List<string>();

            if (DoesListContainSeparator(value))
            {
                var separator = DetectSeparator(value);
                // String.Split treats each character of the description as its own delimiter, and
                // back-to-back separators produce empty strings in the result.
                validationRanges.AddRange(value.Split(separator.ToCharArray()));
                return validationRanges;
            }

            validationRanges.Add(value);
            return validationRanges;
        }
    }
}
