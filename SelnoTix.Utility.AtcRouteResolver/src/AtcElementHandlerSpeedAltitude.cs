/*
 * Recognises and splits speed/level groups in ATC route tokens using case-insensitive regular
 * expressions. A group is either standalone, forming the whole token (N0450F350), or appended
 * after a slash (ABCDE/N0450F350). Each Extract method first checks its matching Contains method
 * and returns an empty string when that check fails. RemoveSpeedAltitude strips either form and
 * leaves the bare identifier.
 */
using System.Text.RegularExpressions;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal class AtcElementHandlerSpeedAltitude : AtcElementHandlerBase, IAtcElementHandlerSpeedAltitude
    {
        /// <summary>
        /// The speed part (N or K with four digits, or M with three) is optional and the level part
        /// (F or A with three digits, S or M with four, or VFR) is required, so both F350 and
        /// N0450F350 match the whole token.
        /// </summary>
        private static readonly Regex rexStandaloneSpeedAltitude =
            new Regex("^(?:[NK][0-9]{4}|M[0-9]{3})?(?:[FA][0-9]{3}|[SM][0-9]{4}|VFR)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        
        /// <summary>
        /// This pattern is anchored only at the end, so it matches the last slash group of a longer
        /// token, as in ABCDE/K0830A045.
        /// </summary>
        private static readonly Regex rexSpeedAltitudeChange =
            new Regex("/(?:[NK][0-9]{4}|M[0-9]{3})?(?:[FA][0-9]{3}|[SM][0-9]{4}|VFR)$",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private static readonly Regex rexSpeed = new Regex("(?:[NK][0-9]{4}|M[0-9]{3})", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex rexAltitude = new Regex("(?:[FA][0-9]{3}|[SM][0-9]{4}|VFR)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        
        public bool ContainsInitialSpeedAltitude(string atcItem)
        {
            return !string.IsNullOrEmpty(atcItem) && rexStandaloneSpeedAltitude.IsMatch(atcItem);
        }

        public bool ContainsSpeedAltitudeChangeReport(string atcItem)
        {
            return !string.IsNullOrEmpty(atcItem) && rexSpeedAltitudeChange.IsMatch(atcItem);
        }

        public string ExtractInitialAltitudeComponent(string atcItem)
        {
            string result = string.Empty;
            if (ContainsInitialSpeedAltitude(atcItem))
            {
                // rexAltitude is end-anchored, so the last match is the trailing level: N0450F350
                // gives F350.
                var match = rexAltitude.Matches(atcItem);
                if (match.Count > 0)
                {
                    result = match[match.Count - 1].Value;
                }
            }

            return result;
        }

        public string ExtractChangedAltitudeComponent(string atcItem)
        {
            string result = string.Empty;
            if (ContainsSpeedAltitudeChangeReport(atcItem))
            {
                var match = rexAltitude.Matches(atcItem);
                if (match.Count > 0)
                {
                    result = match[match.Count - 1].Value;
                }
            }

            return result;
        }

        public string ExtractInitialSpeedComponent(string atcItem)
        {
            string result = string.Empty;
            if (ContainsInitialSpeedAltitude(atcItem))
            {
                var match = rexSpeed.Matches(atcItem);
                if (match.Count > 0)
                {
                    result = match[0].Value;
                }
            }

            return result;
        }

        public string ExtractChangedSpeedComponent(string atcItem)
        {
            string result = string.Empty;
            if (ContainsSpeedAltitudeChangeReport(atcItem))
            {
                // The speed is searched only after the last slash and before the trailing level,
                // so characters of the level are never read as a speed. For ABCDE/N0450F350 the
                // tail is N0450F350, the level starts at index 5, and the speed is N0450.
                var tail = atcItem.Substring(atcItem.LastIndexOf('/') + 1);
                var match = rexSpeed.Matches(tail.Substring(0, rexAltitude.Match(tail).Index));
                if (match.Count > 0)
                {
                    result = match[0].Value;
                }
            }

            return result;
        }

        public string RemoveSpeedAltitude(string atcItem)
        {
            string result = atcItem;
            if (!string.IsNullOrEmpty(result))
            {
                // Flight-rule tokens and tokens of four characters or fewer (F350, VFR) come back
                // unchanged. Otherwise a pure speed/level token becomes empty, and ABCDE/N0450F350
                // becomes ABCDE.
                if (!AtcElementHandlerFlightRule.IsFlightRule(atcItem) && atcItem.Length>4)
                {
                    result = rexStandaloneSpeedAltitude.Replace(result, string.Empty);
                    result = rexSpeedAltitudeChange.Replace(result, string.Empty);
                }
            }

            return result;
        }
    }
}
