using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using PPSData;

namespace SelnoTix.Domain.ASRoute.Entity
{
    public enum FileFormats
    {
        Delimited,
        FixedWidth
    }

    public enum TextQualifiers
    {
        None,
        Doublequote,
        Singlequote
    }

    public enum DateOrders
    {
        DMY,
        DYM,
        MDY,
        MYD,
        YDM,
        YMD
    }

    /// <summary>The names a field's DataType text takes.</summary>
    public enum DataTypes
    {
        String,
        Boolean,
        Date,
        Double,
        Integer,
        BigInteger,
        SmallInteger
    }

    /// <summary>One column of an import/export file: where it stands and which route property it holds.</summary>
    public class ImportExportSpecificationField : IImportExportSpecificationField
    {
        public int Id { get; set; }

        public string FieldName { get; set; }

        public string DestinationFieldName { get; set; }

        public string DataType { get; set; } = DataTypes.String.ToString();

        /// <summary>Zero-based position: the character offset (fixed width) or the column (delimited).</summary>
        public int Start { get; set; }

        public int Width { get; set; }

        public bool Skip { get; set; }
    }
}

namespace RouteImportExportUtility
{
    using SelnoTix.Domain.ASRoute.Entity;

    /// <summary>
    /// The layout of a route import/export file. FieldDelimiter holds the delimiter text, with
    /// "{tab}" and "{space}" standing for the tab and the space.
    /// </summary>
    public abstract class ImportExportSpecificationBase
    {
        private static readonly Dictionary<string, string> s_DelimiterTexts = new Dictionary<string, string> { { "{tab}", "\t" }, { "{space}", " " } };

        public string Name { get; set; }

        public string FileName { get; set; }

        public FileFormats FileFormat { get; set; }

        public string FieldDelimiter { get; set; } = ",";

        public TextQualifiers TextQualifier { get; set; }

        public DateOrders DateOrder { get; set; }

        public string DateDelimiter { get; set; } = "/";

        public bool FourDigitYears { get; set; } = true;

        public bool LeadingZerosInDates { get; set; } = true;

        public string DecimalSymbol { get; set; } = ".";

        public List<ImportExportSpecificationField> Fields { get; set; } = new List<ImportExportSpecificationField>();

        /// <summary>The delimiter character(s) for a delimiter text: "{tab}" gives a tab.</summary>
        public string GetDelimiterValue(string fieldDelimiter)
        {
            if (string.IsNullOrEmpty(fieldDelimiter))
            {
                return string.Empty;
            }
            return s_DelimiterTexts.TryGetValue(fieldDelimiter.ToLowerInvariant(), out var value) ? value : fieldDelimiter;
        }

        /// <summary>The delimiter text for delimiter character(s): a tab gives "{tab}".</summary>
        public string GetTextValue(string fieldDelimiter)
        {
            if (string.IsNullOrEmpty(fieldDelimiter))
            {
                return string.Empty;
            }
            var text = s_DelimiterTexts.FirstOrDefault(d => d.Value == fieldDelimiter).Key;
            return text ?? fieldDelimiter;
        }

        public string GetTextQualifierValue(TextQualifiers textQualifier)
        {
            switch (textQualifier)
            {
                case TextQualifiers.Doublequote:
                    return "\"";
                case TextQualifiers.Singlequote:
                    return "'";
                default:
                    return string.Empty;
            }
        }
    }

    public class ExportSpecification : ImportExportSpecificationBase
    {
    }

    public class ImportSpecification : ImportExportSpecificationBase
    {
        /// <summary>
        /// Reads the file as delimited: the delimiter is the first of tab, semicolon and comma that
        /// the first line holds (comma if none), and the columns are the importable route fields
        /// as strings, in the order of StoredRouteImportFields.
        /// </summary>
        public void InitializeSpecificationFromDataFile(string fileName)
        {
            var firstLine = File.ReadLines(fileName).FirstOrDefault() ?? string.Empty;
            FileFormat = FileFormats.Delimited;
            FieldDelimiter = new[] { "\t", ";", "," }.FirstOrDefault(firstLine.Contains) ?? ",";
            TextQualifier = firstLine.Contains("\"") ? TextQualifiers.Doublequote : TextQualifiers.None;
            Fields = Enum.GetNames(typeof(StoredRouteImportFields))
                .Select((name, index) => new ImportExportSpecificationField { Id = index, Start = index, FieldName = name, DestinationFieldName = name })
                .ToList();
        }
    }

    /// <summary>The .NET date format string that a specification's date settings describe.</summary>
    public static class ImportExportDateFormatHelper
    {
        /// <summary>
        /// Example: DMY, "/", four-digit years and leading zeros give "dd/MM/yyyy". The delimiter is
        /// quoted when literal is true or when it is a format character, so it is matched as given.
        /// </summary>
        public static string GetDateFormat(ImportExportSpecificationBase specification, bool literal)
        {
            var day = specification.LeadingZerosInDates ? "dd" : "d";
            var month = specification.LeadingZerosInDates ? "MM" : "M";
            var year = specification.FourDigitYears ? "yyyy" : "yy";
            var delimiter = specification.DateDelimiter ?? string.Empty;
            if (delimiter.Length > 0 && (literal || delimiter == "/" || delimiter == ":"))
            {
                delimiter = "'" + delimiter + "'";
            }
            var parts = specification.DateOrder.ToString().Select(c => c == 'D' ? day : c == 'M' ? month : year);
            return string.Join(delimiter, parts);
        }
    }
}
