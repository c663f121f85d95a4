/*
 * Edits main-log text through a helper reached from a static locator. Every method except
 * SaveCopyOfMainLog is a pure string transform that returns a new text and leaves its input
 * untouched. Section edits share one search rule: the first begin code, then the first end code
 * after it. GetAtAtCodeSectionContent, ExtractAtAtCodeSectionContent and
 * AddOrReplaceAtAtCodeSection therefore always agree on positions. Edits report their outcome in
 * MainLogDataHelperWorkLog entries. AddOrAppendWorkLogSection later collects the ones that are not
 * plain successes into the WORKLOG section of the same text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    /// <summary>Static holder of the main-log helper the calculation adapter edits main logs with.</summary>
    public static class MainLogDataHelperLocator
    {
        /// <summary>
        /// This is a settable static with a default instance, so assigning it swaps the helper for
        /// every caller that reads the locator afterwards.
        /// </summary>
        public static IMainLogDataHelper MainLogDataHelper { get; set; } = new MainLogDataHelper();
    }

    /// <summary>
    /// Edits the text of a main log (CRLF lines): star codes ("*CODE") inside a section are replaced
    /// by values, single "@@CODE value" lines are added or replaced, and sections run from a
    /// "@@STARTNAME" line to the matching "@@ENDNAME" line. A section is handled as three strings:
    /// begin line, body, end line. Each edit reports what it did in work-log entries.
    /// </summary>
    public class MainLogDataHelper : IMainLogDataHelper
    {
        /// <summary>
        /// All output is joined with CRLF. Lines turns CRLF into LF before splitting, so a lone
        /// "\n" also ends a line.
        /// </summary>
        private const string NewLine = "\r\n";

        /// <summary>
        /// Counts occurrences by ordinal search, then replaces every occurrence, which
        /// string.Replace also does ordinally. A negative valueLength passes the value through raw;
        /// otherwise it is padded or cut first. For example, "A *X B *X" with "*X", "7", length 3
        /// and alignRight gives "A   7 B   7". Because the code occurs twice, a single
        /// FoundMultipleOccurrences entry covers both.
        /// </summary>
        public string ReplaceStarCodeWithValue(string text, string starCode, string value, int valueLength, bool alignRight, out MainLogDataHelperWorkLog workLog)
        {
            text = text ?? string.Empty;
            int count = CountOf(text, starCode);
            if (count == 0)
            {
                workLog = new MainLogDataHelperWorkLog(starCode, EMainLogDataHelperRemarkType.CodeNotFound);
                return text;
            }
            workLog = new MainLogDataHelperWorkLog(starCode, count > 1 ? EMainLogDataHelperRemarkType.FoundMultipleOccurrences : EMainLogDataHelperRemarkType.None);
            return text.Replace(starCode, valueLength < 0 ? value ?? string.Empty : SetFixedLengthOfString(value, valueLength, alignRight));
        }

        /// <summary>An empty value removes the star code; a code not in the text is appended as a line when add is set.</summary>
        public string AddOrReplaceStarCodeWithValue(bool add, string text, string starCode, string value, int valueLength, bool alignRight, out MainLogDataHelperWorkLog workLog)
        {
            text = text ?? string.Empty;
            // An empty or null value wins over add: every occurrence is removed and OrphanRemoved
            // is reported, even when the code was not in the text.
            if (string.IsNullOrEmpty(value))
            {
                workLog = new MainLogDataHelperWorkLog(starCode, EMainLogDataHelperRemarkType.OrphanRemoved);
                return text.Replace(starCode, string.Empty);
            }
            // When add is set and the code is missing, only the value is appended as a new line,
            // not the code itself. When add is clear, a missing code falls through to
            // ReplaceStarCodeWithValue, which returns the text unchanged with CodeNotFound.
            if (add && CountOf(text, starCode) == 0)
            {
                workLog = new MainLogDataHelperWorkLog(starCode, EMainLogDataHelperRemarkType.None, "added");
                return AppendLine(text, valueLength < 0 ? value : SetFixedLengthOfString(value, valueLength, alignRight));
            }
            return ReplaceStarCodeWithValue(text, starCode, value, valueLength, alignRight, out workLog);
        }

        public string AddOrReplaceSingleAtAtCodeValue(string text, string atAtCode, string value, out MainLogDataHelperWorkLog workLog)
        {
            // A line matches when it is the code alone or the code followed by a space. So "@@FLT"
            // does not match "@@FLTDOF 1". Only the first matching line is changed.
            List<string> lines = Lines(text);
            string line = atAtCode + " " + (value ?? string.Empty);
            int index = lines.FindIndex(l => l == atAtCode || l.StartsWith(atAtCode + " "));
            if (index < 0)
            {
                // GetIndexForInsertingCodes splits the text the same way Lines does, so its index
                // points into this list. New single codes go just above the first "@@START" line,
                // keeping them ahead of the sections. Without any section they go at the end. For
                // example, "@@A 1\r\n@@STARTX" with "@@B" and "2" gives "@@A 1\r\n@@B
                // 2\r\n@@STARTX".
                int insertAt = GetIndexForInsertingCodes(text, "@@START");
                lines.Insert(insertAt < 0 ? lines.Count : insertAt, line);
                workLog = new MainLogDataHelperWorkLog(atAtCode, EMainLogDataHelperRemarkType.CodeNotFound, "added");
            }
            else
            {
                // An identical line counts as ExistingValueFound and a different value as
                // ValuesOverwritten. The line is rewritten either way.
                workLog = new MainLogDataHelperWorkLog(atAtCode, lines[index] == line ? EMainLogDataHelperRemarkType.ExistingValueFound : EMainLogDataHelperRemarkType.ValuesOverwritten);
                lines[index] = line;
            }
            return string.Join(NewLine, lines);
        }

        /// <summary>Replaces the section named by content[0] and content[2], or appends it when the text has none.</summary>
        public string AddOrReplaceAtAtCodeSection(string text, string[] content, out List<MainLogDataHelperWorkLog> workLogs)
        {
            workLogs = new List<MainLogDataHelperWorkLog>();
            // content[0] and content[2] are the begin and end codes and content[1] is the body.
            // With fewer than three entries, the text is returned as given with an empty work-log
            // list.
            if (content == null || content.Length < 3)
                return text;
            string rest = text ?? string.Empty;
            ExtractAtAtCodeSectionContent(ref rest, content[0], content[2], out List<MainLogDataHelperWorkLog> extractLogs);
            // Whether the section existed is judged by whether extracting it changed the text. The
            // extraction's own work logs are dropped.
            bool existed = rest != (text ?? string.Empty);
            workLogs.Add(new MainLogDataHelperWorkLog(content[0], existed ? EMainLogDataHelperRemarkType.ValuesOverwritten : EMainLogDataHelperRemarkType.None, existed ? "replaced" : "added"));
            if (!existed)
                return AppendLine(text ?? string.Empty, SectionArrayToString(content));
            // This is the same first occurrence that extraction removed from. Text before it is
            // untouched, so inserting there puts the new section back in its old place, followed
            // by whatever came after the removed end line.
            int at = (text ?? string.Empty).IndexOf(content[0], StringComparison.Ordinal);
            return rest.Insert(Math.Min(at, rest.Length), SectionArrayToString(content) + NewLine);
        }

        public string SectionArrayToString(string[] content) =>
            string.Join(NewLine, content.Where(c => c != null).Select(c => c.TrimEnd('\r', '\n')).Where((c, i) => i != 1 || c.Length > 0));

        /// <summary>The line index of the first line starting with the value, -1 when none does.</summary>
        public int GetIndexForInsertingCodes(string text, string valueToMatch) =>
            Lines(text).FindIndex(l => l.StartsWith(valueToMatch, StringComparison.Ordinal));

        /// <summary>
        /// A null value is treated as empty, so length 2 gives two spaces. Longer values keep their
        /// left part ("ABCDE" at 3 gives "ABC"). Shorter values are padded, so "AB" at 4 gives "
        /// AB" when alignRight is set and "AB  " when it is not.
        /// </summary>
        public string SetFixedLengthOfString(string value, int fixedLength, bool alignRight)
        {
            value = value ?? string.Empty;
            if (fixedLength < 0)
                return value;
            if (value.Length > fixedLength)
                return value.Substring(0, fixedLength);
            return alignRight ? value.PadLeft(fixedLength) : value.PadRight(fixedLength);
        }

        /// <summary>The star codes of the main log take their values as they come: -1 (no fixed length).</summary>
        public int GetExpectedFixedLengthOfStarCodeValueString(string starCode, string rawValue) => -1;

        /// <summary>
        /// Reads the section first, then cuts it from the text. The cut runs from the begin code
        /// through the end code and any CR/LF characters right after it, so the next line moves up.
        /// A text without a complete section is left unchanged.
        /// </summary>
        public string[] ExtractAtAtCodeSectionContent(ref string text, string beginCode, string endCode, out List<MainLogDataHelperWorkLog> workLogs)
        {
            string[] section = GetAtAtCodeSectionContent(ref text, beginCode, endCode, out workLogs);
            int begin = (text ?? string.Empty).IndexOf(beginCode, StringComparison.Ordinal);
            // The end code is searched only after the begin code. An end code that also appears
            // earlier in the text, or inside the begin code, is not taken.
            int end = begin < 0 ? -1 : text.IndexOf(endCode, begin + beginCode.Length, StringComparison.Ordinal);
            if (end >= 0)
            {
                int stop = end + endCode.Length;
                while (stop < text.Length && (text[stop] == '\r' || text[stop] == '\n'))
                    stop++;
                text = text.Remove(begin, stop - begin);
            }
            return section;
        }

        /// <summary>The section's begin line, body and end line; the body is empty when the text has no such section.</summary>
        public string[] GetAtAtCodeSectionContent(ref string text, string beginCode, string endCode, out List<MainLogDataHelperWorkLog> workLogs)
        {
            workLogs = new List<MainLogDataHelperWorkLog>();
            string source = text ?? string.Empty;
            int begin = source.IndexOf(beginCode, StringComparison.Ordinal);
            int end = begin < 0 ? -1 : source.IndexOf(endCode, begin + beginCode.Length, StringComparison.Ordinal);
            if (end < 0)
            {
                workLogs.Add(new MainLogDataHelperWorkLog(beginCode, EMainLogDataHelperRemarkType.CodeNotFound));
                return new[] { beginCode, string.Empty, endCode };
            }
            // The body is everything between the two codes with CR/LF trimmed at both ends but
            // spaces kept. So "@@STARTX\r\nA\r\nB\r\n@@ENDX" yields "A\r\nB".
            string body = source.Substring(begin + beginCode.Length, end - begin - beginCode.Length).Trim('\r', '\n');
            workLogs.Add(new MainLogDataHelperWorkLog(beginCode, EMainLogDataHelperRemarkType.None));
            return new[] { beginCode, body, endCode };
        }

        /// <summary>Lists the entries that are not plain successes in the WORKLOG section.</summary>
        public string AddOrAppendWorkLogSection(string text, List<MainLogDataHelperWorkLog> inputWorkLogs, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs)
        {
            // Null entries and entries whose remark is None are skipped. The rest are rendered
            // with their own ToString.
            List<string> remarks = (inputWorkLogs ?? new List<MainLogDataHelperWorkLog>())
                .Where(l => l != null && l.Remark != EMainLogDataHelperRemarkType.None).Select(l => l.ToString()).ToList();
            // With nothing to report, no WORKLOG section is created or touched.
            if (remarks.Count == 0)
            {
                workLogSectionWorkLogs = new List<MainLogDataHelperWorkLog>();
                return text;
            }
            string rest = text ?? string.Empty;
            // The extraction works on a local copy only to read the existing body. The new remarks
            // are appended after that body, so repeated calls keep adding to the section rather
            // than replacing it.
            string[] existing = ExtractAtAtCodeSectionContent(ref rest, "@@STARTWORKLOG", "@@ENDWORKLOG", out _);
            string body = string.Join(NewLine, new[] { existing[1] }.Where(b => b.Length > 0).Concat(remarks));
            return AddOrReplaceAtAtCodeSection(text, new[] { "@@STARTWORKLOG", body, "@@ENDWORKLOG" }, out workLogSectionWorkLogs);
        }

        /// <summary>Writes the log's main log beside it as a time-stamped copy; gives the copy's path, or "" without a folder.</summary>
        public string SaveCopyOfMainLog(IFlightLog logToSave)
        {
            // Both the folder and the main-log content are needed. Without either, no file is
            // written and an empty path is returned.
            if (logToSave?.MainLogPath == null || logToSave.MainLogContent?.MainlogFileContent == null)
                return string.Empty;
            Directory.CreateDirectory(logToSave.MainLogPath.FullName);
            // The UTC stamp runs to milliseconds with invariant digits, so copies sort by creation
            // time when sorted by name.
            string path = Path.Combine(logToSave.MainLogPath.FullName, "MAINLOG_" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) + ".TXT");
            File.WriteAllText(path, logToSave.MainLogContent.MainlogFileContent);
            return path;
        }

        /// <summary>
        /// A null or empty signature becomes an empty body, which SectionArrayToString drops. The
        /// section is then only its begin and end lines.
        /// </summary>
        public string AddOrReplaceSignatureSection(string logText, string text, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs) =>
            AddOrReplaceAtAtCodeSection(logText, new[] { "@@STARTSIGNATURE", text ?? string.Empty, "@@ENDSIGNATURE" }, out workLogSectionWorkLogs);

        /// <summary>
        /// The body is two lines, "DIST;" plus distance and "TIME;" plus time. The values are
        /// inserted exactly as given, so a null becomes an empty value after the semicolon.
        /// </summary>
        public string AddOrReplaceAdequateLimitsSection(string logText, string distance, string time, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs) =>
            AddOrReplaceAtAtCodeSection(logText, new[] { "@@STARTADEQUATELIMITS", "DIST;" + distance + NewLine + "TIME;" + time, "@@ENDADEQUATELIMITS" }, out workLogSectionWorkLogs);

        /// <summary>One "ident;latitude;longitude" line per airport with a position.</summary>
        public string AddOrReplaceAdequateMapSection(string logText, IEnumerable<IAirport> adequateAirportList, out List<MainLogDataHelperWorkLog> workLogSectionWorkLogs)
        {
            // Null airports and airports without a position are skipped. Coordinates use the
            // invariant culture so the decimal separator is always a point, for example
            // "ABCD;60.5;11.25".
            string body = string.Join(NewLine, (adequateAirportList ?? Enumerable.Empty<IAirport>()).Where(a => a?.Position != null)
                .Select(a => string.Join(";", a.Identifier, a.Position.Latitude.ToString(CultureInfo.InvariantCulture), a.Position.Longitude.ToString(CultureInfo.InvariantCulture))));
            return AddOrReplaceAtAtCodeSection(logText, new[] { "@@STARTADEQUATEMAP", body, "@@ENDADEQUATEMAP" }, out workLogSectionWorkLogs);
        }

        /// <summary>
        /// Counts non-overlapping ordinal matches by restarting after each one. "aa" in "aaa"
        /// counts once, and "*A" in "*A*A" counts twice.
        /// </summary>
        private static int CountOf(string text, string code)
        {
            int count = 0;
            for (int i = text.IndexOf(code, StringComparison.Ordinal); i >= 0; i = text.IndexOf(code, i + code.Length, StringComparison.Ordinal))
                count++;
            return count;
        }

        /// <summary>
        /// Null or empty text gives an empty list rather than one empty line. A text ending in CRLF
        /// gives a trailing empty entry.
        /// </summary>
        private static List<string> Lines(string text) =>
            string.IsNullOrEmpty(text) ? new List<string>() : text.Replace(NewLine, "\n").Split('\n').ToList();

        /// <summary>
        /// Trailing line breaks are trimmed before the new line is added, so "A\r\n\r\n" plus "B"
        /// gives "A\r\nB\r\n". An empty text gets the line alone, without a trailing CRLF.
        /// </summary>
        private static string AppendLine(string text, string line) =>
            string.IsNullOrEmpty(text) ? line : text.TrimEnd('\r', '\n') + NewLine + line + NewLine;
    }
}
