/*
 * Checks multi-line notes text against three limits: 78 characters per line, 22 lines, and 978
 * characters in total with line breaks excluded. It collects one message per breach into errors.
 */
using System.Text;

namespace AircraftEditor.Helpers
{
    internal static class AircraftNotesValidator
    {
        public static bool IsNotesValid(string notes, out string errors)
        {
            const int maxLinesAllowed = 22;
            const int maxCharactersPerLine = 78;
            const int maxCharactersForNotes = 978;
            StringBuilder errorMessageBuilder = new StringBuilder();
            // notes must not be null. Splitting on Environment.NewLine keeps empty entries, so an
            // empty string counts as one empty line and a trailing break adds an extra line to the
            // count.
            string[] notesByLine = notes.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.None);
            for(int i = 0; i < notesByLine.Length; i++)
            {
                if(notesByLine[i].Length > maxCharactersPerLine)
                {
                    errorMessageBuilder.AppendLine(string.Format("Line {0}: Characters exeed maximum of {1}", i + 1, maxCharactersPerLine));
                }
            }
            if(notesByLine.Length > maxLinesAllowed)
            {
                errorMessageBuilder.AppendLine(string.Format("Notes can only contain a maximum of {0} lines", maxLinesAllowed));
            }
            // The total can fail even when every line passes: 22 full lines of 78 characters give
            // 1716, which is above 978.
            if(notes.Replace(System.Environment.NewLine , "").Length > maxCharactersForNotes)
            {
                errorMessageBuilder.AppendLine(string.Format("Notes can only contain a maximum of {0} characters", maxCharactersForNotes));
            }

            if(errorMessageBuilder.Length > 0)
            {
                errors = errorMessageBuilder.ToString();
                return false;
            }
            errors = "";
            return true;
        }
    }
}
