using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelnoTix.Domain.Configurations.Entity.Settings.CSVAdapterSettings;
using SelnoTix.Foundation.ASCSVUtility.Enums;
using SelnoTix.Foundation.ASCSVUtility.Exceptions;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Foundation.ASCSVUtility.Enums
{
    public enum CSVIntegrityEnum
    {
        Succeeded,
        Failed
    }
}

namespace SelnoTix.Foundation.ASCSVUtility.Exceptions
{
    /// <summary>
    /// A CSV file cannot be checked or repaired (no integrity record, unreadable file).
    /// </summary>
    public class ASCSVUtilityException : ASFoundationException
    {
        public ASCSVUtilityException(string message, Exception innerException = null)
            : base(SeverityLevel.Exception, message, innerException)
        {
        }
    }
}

namespace SelnoTix.Foundation.ASCSVUtility
{
    /// <summary>
    /// Checks and repairs the semicolon-separated PPS data files. The first line of a file is its
    /// header; the first line of its integrity record (.csc) lists the column names it must have.
    /// </summary>
    public static partial class ASCSVHelper
    {
        private const char Separator = ';';

        /// <summary>
        /// Compares the header and every row of the file with the integrity record. A missing or
        /// unreadable record throws ASCSVUtilityException.
        /// </summary>
        public static CSVIntegrityResult CheckForValidCSVData(string csvFile, string integrityFile, int numberOfColumns)
        {
            var columns = ReadIntegrityColumns(integrityFile, numberOfColumns);
            if (!File.Exists(csvFile))
            {
                return new CSVIntegrityResult(csvFile, CSVIntegrityEnum.Failed, string.Format("File '{0}' does not exist", csvFile));
            }

            var lines = ReadLines(csvFile);
            var errors = new List<string>();
            var header = lines.Count > 0 ? Split(lines[0]) : new string[0];
            var missing = columns.Where(c => !header.Contains(c, StringComparer.OrdinalIgnoreCase)).ToList();
            if (missing.Any())
            {
                errors.Add("Missing columns: " + string.Join(", ", missing));
            }
            for (int i = 1; i < lines.Count; i++)
            {
                var fields = Split(lines[i]).Length;
                if (fields != numberOfColumns)
                {
                    errors.Add(string.Format("Line {0} has {1} columns instead of {2}", i + 1, fields, numberOfColumns));
                }
            }

            return errors.Any()
                ? new CSVIntegrityResult(csvFile, CSVIntegrityEnum.Failed, string.Join(Environment.NewLine, errors))
                : new CSVIntegrityResult(csvFile, CSVIntegrityEnum.Succeeded, null);
        }

        /// <summary>
        /// Brings the file in line with its integrity record: a missing file is copied from the
        /// template (or created with the header alone), missing columns are inserted with the value of
        /// the template's first row, and rows are cut or padded to the column count. Returns what was
        /// done, or null when the file was intact.
        /// </summary>
        public static string IntegrityRepairing(string csvFile, string integrityFile, string templateFile, int numberOfColumns)
        {
            var columns = ReadIntegrityColumns(integrityFile, numberOfColumns);
            if (!File.Exists(csvFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(csvFile));
                if (File.Exists(templateFile))
                {
                    File.Copy(templateFile, csvFile);
                    return string.Format("'{0}' created from template '{1}'", csvFile, templateFile);
                }
                File.WriteAllText(csvFile, string.Join(Separator.ToString(), columns) + Environment.NewLine);
                return string.Format("'{0}' created with header only", csvFile);
            }

            var lines = ReadLines(csvFile);
            var header = lines.Count > 0 ? Split(lines[0]) : new string[0];
            var positions = columns.Select(c => Array.FindIndex(header, h => string.Equals(h, c, StringComparison.OrdinalIgnoreCase))).ToArray();
            var defaults = TemplateDefaults(templateFile, columns);

            var repaired = new List<string> { string.Join(Separator.ToString(), columns) };
            var changedRows = 0;
            for (int i = 1; i < lines.Count; i++)
            {
                var fields = Split(lines[i]);
                var row = positions.Select((p, c) => p >= 0 ? (p < fields.Length ? fields[p] : "") : defaults[c]).ToArray();
                if (fields.Length != numberOfColumns || !row.SequenceEqual(fields))
                {
                    changedRows++;
                }
                repaired.Add(string.Join(Separator.ToString(), row));
            }

            var added = columns.Where((c, n) => positions[n] < 0).ToList();
            if (!added.Any() && changedRows == 0 && header.SequenceEqual(columns))
            {
                return null;
            }
            File.WriteAllLines(csvFile, repaired);
            return string.Format("'{0}' repaired: {1} column(s) added{2}, {3} row(s) changed", csvFile, added.Count,
                added.Any() ? " (" + string.Join(", ", added) + ")" : "", changedRows);
        }

        private static string[] ReadIntegrityColumns(string integrityFile, int numberOfColumns)
        {
            if (!File.Exists(integrityFile))
            {
                throw new ASCSVUtilityException(string.Format("Integrity file '{0}' does not exist", integrityFile));
            }
            var lines = ReadLines(integrityFile);
            var columns = lines.Count > 0 ? Split(lines[0]) : new string[0];
            if (columns.Length != numberOfColumns)
            {
                throw new ASCSVUtilityException(string.Format("Integrity file '{0}' lists {1} columns instead of {2}", integrityFile, columns.Length, numberOfColumns));
            }
            return columns;
        }

        private static string[] TemplateDefaults(string templateFile, string[] columns)
        {
            var defaults = new string[columns.Length];
            if (File.Exists(templateFile))
            {
                var lines = ReadLines(templateFile);
                if (lines.Count > 1)
                {
                    var header = Split(lines[0]);
                    var row = Split(lines[1]);
                    for (int c = 0; c < columns.Length; c++)
                    {
                        var p = Array.FindIndex(header, h => string.Equals(h, columns[c], StringComparison.OrdinalIgnoreCase));
                        defaults[c] = p >= 0 && p < row.Length ? row[p] : "";
                    }
                }
            }
            return defaults.Select(d => d ?? "").ToArray();
        }

        private static List<string> ReadLines(string file)
        {
            try
            {
                return File.ReadAllLines(file).Where(l => l.Length > 0).ToList();
            }
            catch (IOException e)
            {
                throw new ASCSVUtilityException(string.Format("File '{0}' cannot be read: {1}", file, e.Message), e);
            }
        }

        /// <summary>A line ending in the separator has no further empty column.</summary>
        private static string[] Split(string line)
        {
            return (line.EndsWith(Separator.ToString()) ? line.Substring(0, line.Length - 1) : line).Split(Separator);
        }
    }
}
