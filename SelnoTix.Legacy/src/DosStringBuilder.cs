/*
 * Builds one comma-separated line: text values are wrapped in double quotes, numeric values are
 * written bare, and a comma goes before every value except the first. Clear starts a new line by
 * dropping the buffer and resetting the first-value flag.
 */
using System.Text;
using Microsoft.VisualBasic;

namespace SelnoTix.Legacy
{
    public class DosStringBuilder
    {
        private StringBuilder TextBuilder = new StringBuilder();
        /// <summary>
        /// True until the first AddText or AddNumeric call; it decides whether a separator is
        /// written first.
        /// </summary>
        private bool FirstValue = true;

        public string TextLine
        {
            get
            {
                return TextBuilder.ToString();
            }
        }

        public void Clear()
        {
            TextBuilder = new StringBuilder();
            FirstValue = true;
        }

        public void AddText(object var)
        {
            if (FirstValue == false)
            {
                TextBuilder.Append(",");
            }

            if (FirstValue == true)
            {
                FirstValue = false;
            }

            if (var != null)
            {
                TextBuilder.Append("\"").Append(var.ToString()).Append("\"");
            }
            else
            {
                TextBuilder.Append("\"\"");
            }
        }

        public void AddNumeric(object var)
        {
            if (FirstValue == false)
            {
                TextBuilder.Append(",");
            }

            if (FirstValue == true)
            {
                FirstValue = false;
            }

            if (var != null)
            {
                // Every comma in the value's text becomes a dot, so "3,5" is written as 3.5 and
                // cannot split into two fields. A null value still gets its separator and leaves
                // an empty field.
                TextBuilder.Append(Strings.Replace(var.ToString(), ",", ".", 1, -1, CompareMethod.Binary));
            }
        }

    }
}
