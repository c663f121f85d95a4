/*
 * Writes route list items to text files and reads them back, following a specification that lists
 * fields with a name, data type, start, width and skip flag. Export reads each field's value from
 * the route's public property of the same name by reflection, then builds either a delimited or a
 * fixed-width line for each route. Import reads a file either as fixed-width lines cut by position
 * or as delimited records, and stores each value on a new route through SetValue. Only delimited
 * values are converted to the field's data type first. The handlers' public methods catch any
 * exception and rethrow a plain Exception whose message is the original's full text.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using RouteImportExportUtility;
using PPSData;
using SelnoTix.UIUtilities.ASMessageBox;
using ASInterfaces.UserInterfaces;
using System.Windows;
using SelnoTix.Utility.TextFieldParser;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.ASRoute.Entity;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;

namespace RouteImportExportUtility
{
    /// <summary>
    /// Adds no members or behaviour to ImportExportSpecificationField.
    /// </summary>
    public class clsImExSpecField : ImportExportSpecificationField
    {
        public clsImExSpecField()
        {
        }
    }
    /// <summary>
    /// Class <c>RouteExportHandler</c> handles the route export process from PPS.
    /// </summary>
    public class RouteExportHandler
    {
        /// <summary>
        /// All lines are built in memory before the file is checked, so a failure while formatting
        /// any route leaves the target file untouched. An existing file is replaced only after the
        /// user answers Yes; any other answer returns without writing. An empty route collection
        /// still writes a file with no lines.
        /// </summary>
        public void Export(string filename, ExportSpecification exportSpecification, IEnumerable<ClsRouteListItem> routeItems)
        {
            var stringBuilder = new StringBuilder();
            try
            {
                foreach (var routeItem in routeItems)
                {
                    var routeLine = GetLineFromRoute(routeItem, exportSpecification);
                    stringBuilder.AppendLine(routeLine);
                }
                if (File.Exists(filename))
                {
                    var mbres = WpfMessageBox.Show($"The file {filename} already exists. Do you want to replace the existing file?", "Stored Routes Export", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (mbres == MessageBoxResult.Yes)
                    {
                        File.Delete(filename);
                    }
                    else
                    {
                        return;
                    }
                }
                File.WriteAllText(filename, stringBuilder.ToString());
            }
            catch (Exception ex)
            {
                // The new exception's message holds the original's type, message and stack trace
                // as text, but callers can only catch it as a plain Exception.
                throw new Exception(ex.ToString());
            }
        }
        private string GetLineFromRoute(ClsRouteListItem route, ExportSpecification exportSpecification)
        {
            try
            {
                // Any format other than Delimited is written through the fixed-width path.
                if (exportSpecification.FileFormat == FileFormats.Delimited)
                {
                    return GetDelimitedLineFromRoute(route, exportSpecification);
                }
                return GetFixedWidthLineFromRoute(route, exportSpecification);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private string GetFixedWidthLineFromRoute(ClsRouteListItem route, ExportSpecification exportSpecification)
        {
            var lineBuilder = new StringBuilder();
            // Fields are appended one after another in Start order. Start decides only the order,
            // not a column position, so gaps between Start values are not filled with spaces.
            foreach (var @field in exportSpecification.Fields.OrderBy(f => f.Start))
            {
                if (@field.Skip) continue;
                var nextField = string.Empty;
                var tempObject = GetValue(route, @field.DestinationFieldName);
                if (tempObject == null)
                {
                    // A missing property or a null value still takes up the field's full width, so
                    // later fields keep their columns.
                    nextField = MakeField("", @field.Width, false, exportSpecification.GetTextQualifierValue(exportSpecification.TextQualifier));
                }
                else
                {
                        // MakeField pads on the right and never truncates. With Width 5, "AB"
                        // becomes "AB   ", while "ABCDEFG" is written whole and shifts every later
                        // field to the right. A non-empty qualifier is added around the padded
                        // value, so each field grows by twice the qualifier's length.
                        nextField = MakeField(@field.DataType == DataTypes.String.ToString() ? tempObject : tempObject.ToString(), @field.Width, false, exportSpecification.GetTextQualifierValue(exportSpecification.TextQualifier));
                }
                lineBuilder.Append(nextField);
            }
            return lineBuilder.ToString();
        }

        /// <summary>
        /// Looks up a public property by exact, case-sensitive name. A null source, an empty name
        /// or an unknown property gives an empty string, while a property holding null gives null;
        /// any other value is returned as its ToString text.
        /// </summary>
        private string GetValue(object source, string propertyName)
        {
            if (source == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(propertyName))
            {
                return string.Empty;
            }
            var pis = source.GetType().GetProperties();
            var pi = pis.FirstOrDefault(p => p.Name == propertyName);
            if (pi == null)
            {
                return string.Empty;
            }
            return pi.GetValue(source)?.ToString();
        }
        /// <summary>
        /// With rightAlign the padding goes on the left, so MakeField("7", 3, true, "") gives "
        /// 7". A null qualifier also adds nothing, because concatenating null with a string adds no
        /// characters.
        /// </summary>
        public string MakeField(string value, int length, bool rightAlign, string textQualifier)
        {
            try
            {
                var result = string.Empty;
                if (rightAlign)
                {
                    result = value.PadLeft(length);
                }
                else
                {
                    result = value.PadRight(length);
                }

                if (textQualifier != "")
                {
                    result = textQualifier + result + textQualifier;
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        private string GetDelimitedLineFromRoute(ClsRouteListItem route, ExportSpecification exportSpecification)
        {
            var stringBuilder = new StringBuilder();
            // Ties in Start are broken by Id, so fields sharing a Start keep a fixed column order.
            foreach (var field in exportSpecification.Fields.OrderBy(f => f.Start).ThenBy(f => f.Id))
            {
                var formattedValue = string.Empty;
                // A skipped field adds neither a value nor a delimiter, so it leaves no empty
                // column in the output.
                if (!field.Skip)
                {
                    var value = GetValue(route, field.DestinationFieldName);
                    formattedValue = FormatValue(value, field.DataType, exportSpecification);
                    stringBuilder.AppendFormat("{0}{1}", formattedValue, exportSpecification.GetDelimiterValue(exportSpecification.FieldDelimiter));
                }
            }
            // The loop leaves a delimiter after the last written field, which this step removes;
            // for fields A and B with a comma delimiter, "A,B," becomes "A,B".
            if (stringBuilder.Length >= exportSpecification.GetTextValue(exportSpecification.FieldDelimiter).Length)
            {
                stringBuilder.Remove(stringBuilder.Length - exportSpecification.GetDelimiterValue(exportSpecification.FieldDelimiter).Length, exportSpecification.GetDelimiterValue(exportSpecification.FieldDelimiter).Length);
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Only String fields get the text qualifier and only Date fields are reformatted; every
        /// other type is written as the text GetValue produced.
        /// </summary>
        string FormatValue(object tempObject, string datatype, ExportSpecification exportSpecification)
        {
            if (tempObject == null)
            {
                return string.Empty;
            }
            if (datatype == DataTypes.String.ToString())
            {
                return FormatString(tempObject, exportSpecification);
            }
            if (datatype == DataTypes.Date.ToString())
            {
                return FormatDate(tempObject, exportSpecification);
            }
            return tempObject.ToString();
        }
        private string FormatDate(object value, ExportSpecification exportSpecification)
        {
            var res = string.Empty;
            if (value == null)
            {
                return res;
            }
            // The value is parsed again from its text using the current culture; text that does
            // not parse as a date is written unchanged.
            if (!DateTime.TryParse(value.ToString(), out var date))
            {
                return value.ToString();
            }
            var dateString = GetDateFormatString(exportSpecification);
            res = date.ToString(dateString);
            return res;
        }

        /// <summary>
        /// Builds a custom DateTime format string from the specification's flags. For YMD order
        /// with four-digit years, leading zeros and a "-" delimiter, the result is "yyyy-MM-dd".
        /// Without four-digit years and without leading zeros, the year segment is "y", which
        /// prints the year within the century with no leading zero.
        /// </summary>
        private string GetDateFormatString(ExportSpecification exportSpecification)
        {
            string dateFormatStr;
            // The delimiter goes into the format string as it is, so a "/" is printed as the
            // current culture's date separator, and letters such as "d" or "M" would be read as
            // format specifiers.
            var delimiter = exportSpecification.DateDelimiter;
            string yearSeg;

            if (exportSpecification.FourDigitYears)
            {
                yearSeg = "yyyy";
            }
            else
            {
                yearSeg = exportSpecification.LeadingZerosInDates ? "yy" : "y";
            }

            string monthSeg;
            string daySeg;
            if (exportSpecification.LeadingZerosInDates)
            {
                monthSeg = "MM";
                daySeg = "dd";

            }
            else
            {
                monthSeg = "M";
                daySeg = "d";
            }
            switch (exportSpecification.DateOrder)
            {
                case DateOrders.DMY:
                    dateFormatStr = daySeg + delimiter + monthSeg + delimiter + yearSeg;
                    break;
                case DateOrders.DYM:
                    dateFormatStr = daySeg + delimiter + yearSeg + delimiter + monthSeg;
                    break;
                case DateOrders.MDY:
                    dateFormatStr = monthSeg + delimiter + daySeg + delimiter + yearSeg;
                    break;
                case DateOrders.MYD:
                    dateFormatStr = monthSeg + delimiter + yearSeg + delimiter + daySeg;
                    break;
                case DateOrders.YDM:
                    dateFormatStr = yearSeg + delimiter + daySeg + delimiter + monthSeg;
                    break;
                case DateOrders.YMD:
                    dateFormatStr = yearSeg + delimiter + monthSeg + delimiter + daySeg;
                    break;
                // Any DateOrder value not listed here falls back to day-month-year.
                default:
                    dateFormatStr = daySeg + delimiter + monthSeg + delimiter + yearSeg;
                    break;
            }
            return dateFormatStr;
        }

        string FormatString(object value, ExportSpecification exportSpecification)
        {
            var res = string.Empty;
            if (value == null)
            {
                return res;
            }
            switch (exportSpecification.TextQualifier)
            {
                case TextQualifiers.None:
                    res = value.ToString();
                    break;
                case TextQualifiers.Doublequote:
                    res = $"\"{value}\"";
                    break;
                case TextQualifiers.Singlequote:
                    res = $"'{value}'";
                    break;
                // Unlisted qualifier values write the text unquoted, the same as None.
                default:
                    res = value.ToString();
                    break;
            }
            return res;
        }
    }
    /// <summary>
    /// Class <c>RouteImportHandler</c> handles the route import process to PPS.
    /// </summary>
    public class RouteImportHandler
    {
        /// <summary>
        /// Imports routes from file using a specification
        /// </summary>
        /// <param name="filename">the file to be read</param>
        /// <param name="importSpecification">the specification to be used on import</param>
        /// <returns>the imported routes</returns>
        public List<ClsRouteListItem> Import(string filename, ImportSpecification importSpecification)
        {
            try
            {
                // Any format other than Delimited is read as fixed width.
                return importSpecification.FileFormat == FileFormats.Delimited ? ImportDelimited(filename, importSpecification) : ImportFixedWidth(filename, importSpecification);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Imports fixed width files
        /// </summary>
        /// <param name="filename">the file to be read</param>
        /// <param name="importSpecification">the specification to be used on import</param>
        /// <returns>the imported routes</returns>
        private List<ClsRouteListItem> ImportFixedWidth(string filename, ImportSpecification importSpecification)
        {
            var routes = new List<ClsRouteListItem>();
            // Every line, including a blank one, becomes a route. A blank line gives a route with
            // no values set, because none of the fields starts before the end of an empty line.
            using (var sr = new StreamReader(filename))
            {
                var line = sr.ReadLine();
                while (line != null)
                {
                    var route = GetRouteFromLine(line, importSpecification);
                    routes.Add(route);
                    line = sr.ReadLine();
                }
            }
            return routes;
        }

        /// <summary>
        /// Imports delimited files
        /// </summary>
        /// <param name="filename">the file to be read</param>
        /// <param name="importSpecification">the specification to be used on import</param>
        /// <returns>the imported routes</returns>
        private List<ClsRouteListItem> ImportDelimited(string filename, ImportSpecification importSpecification)
        {
            var routes = new List<ClsRouteListItem>();
            using (var sr = new StreamReader(filename))
            {
                // The parser reads the StreamReader's underlying stream as UTF-8; disposing the
                // reader at the end of the using block also closes that stream.
                var tfp = new TextFieldParser(sr.BaseStream, Encoding.UTF8);
                
                tfp.SetDelimiters(importSpecification.GetDelimiterValue(importSpecification.FieldDelimiter));
                // The parser's quote handling is switched on whenever the specification's text
                // qualifier is anything other than None.
                tfp.HasFieldsEnclosedInQuotes = importSpecification.TextQualifier != TextQualifiers.None;
                while (!tfp.EndOfData)
                {
                    var fieldStrings = tfp.ReadFields();
                    var route = GetRouteFromStringArray(fieldStrings, importSpecification);
                    routes.Add(route);
                }
            }
            return routes;
        }

        /// <summary>
        /// Imports routes from a file and creates an import specification based on settings in file
        /// </summary>
        /// <param name="fileName">the file name to read routes from</param>
        /// <returns>the imported routes</returns>
        public List<ClsRouteListItem> Import(string fileName)
        {
            try
            {
                var importSpecification = new ImportSpecification();
                // The specification is first derived from the data file itself, then the same file
                // is read again through the normal import path.
                importSpecification.InitializeSpecificationFromDataFile(fileName);
                return Import(fileName, importSpecification);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Generates a route based on a string array that contains field data
        /// </summary>
        /// <param name="strings">string array containing values for each field in the csv file</param>
        /// <param name="importSpecification">the specification to be used with the csv file</param>
        /// <returns>a new route based on values in the array</returns>
        private ClsRouteListItem GetRouteFromStringArray(string[] strings, ImportSpecification importSpecification)
        {
            var route = new ClsRouteListItem();

            try
            {
                // count advances for skipped fields too, so each field reads the column at its own
                // position in Fields. With fields A (skipped), B and C, B reads strings[1] and C
                // reads strings[2]. A record with fewer columns than that throws, and the
                // rewrapped exception ends the whole import.
                var count = 0;
                foreach (var @field in importSpecification.Fields)
                {
                    if (!@field.Skip)
                    {
                        var value = strings[count];
                        // Values are converted to the field's data type before being stored on the
                        // route.
                        route.SetValue(@field.DestinationFieldName, FormatValue(value, @field, importSpecification));
                    }
                    count++;
                }
                return route;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// DataType is compared with the enum member names as text; any type not listed here, such
        /// as String, is stored as the raw text.
        /// </summary>
        private object FormatValue(string value, IImportExportSpecificationField field, ImportSpecification importSpecification)
        {
            if (field.DataType == DataTypes.Boolean.ToString())
            {
                return FormatBoolValue(value);
            }

            if (field.DataType == DataTypes.Date.ToString())
            {
                return FormatDateValue(value, importSpecification);
            }

            if (field.DataType == DataTypes.Double.ToString())
            {
                return FormatDoubleValue(value, importSpecification);
            }

            if (field.DataType == DataTypes.Integer.ToString())
            {
                return FormatIntegerValue(value);
            }

            if (field.DataType == DataTypes.BigInteger.ToString())
            {
                return FormatBigIntegerValue(value);
            }

            if (field.DataType == DataTypes.SmallInteger.ToString())
            {
                return FormatSmallIntegerValue(value);
            }
            
            return value;
        }

        private bool FormatBoolValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            var val = value.ToLowerInvariant();
            // The comparison ignores case, so "YES" and "True" give true; any other text, such as
            // "n" or "2", gives false.
            return val == "y" || val == "yes" || val == "1" || val == "true";
        }

        private DateTime FormatDateValue(string value, ImportSpecification importSpecification)
        {
            if (string.IsNullOrEmpty(value))
            {
                return DateTime.MinValue;
            }

            // ParseExact with the invariant culture needs the text to match the specification's
            // date layout exactly. Empty or non-matching text gives DateTime.MinValue. Only a
            // FormatException is caught; any other parse error propagates.
            var customFormat = ImportExportDateFormatHelper.GetDateFormat(importSpecification, false);

            try
            {
                return DateTime.ParseExact(value, customFormat, CultureInfo.InvariantCulture);
            }
            catch (FormatException ex)
            {
                ASLogManager.Instance.GetLogger(typeof(RouteImportHandler))
                    .Debug($"FormatException: Could not format DateValue from this input: {value}{Environment.NewLine}{ex}");
            }
            return DateTime.MinValue;
        }

        private double FormatDoubleValue(string value, ImportSpecification importSpecification)
        {
            if (string.IsNullOrEmpty(value))
            {
                return double.NaN;
            }
            
            var decimalSymbol = importSpecification.DecimalSymbol;
            // Parsing uses the current culture's number format with the specification's decimal
            // symbol, when one is set. Empty or unparsable text gives NaN.
            var numberFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            var symbol = Convert.ToString(decimalSymbol);
            if (!string.IsNullOrEmpty(symbol))
                numberFormat.NumberDecimalSeparator = symbol;
            // Float allows surrounding white space, a sign and an exponent, and AllowThousands
            // accepts group separators. With "." as the decimal separator, "1.5e3" gives 1500.
            if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, numberFormat, out double tempDbl))
                return tempDbl;
            return double.NaN;
        }

        private int FormatIntegerValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            // int.TryParse uses the current culture. Text with a decimal point, or outside the
            // Int32 range, gives 0, the same as empty text, so a stored zero does not show whether
            // parsing failed.
            if (int.TryParse(value, out var result))
            {
                return result;
            }
            return 0;
        }

        private long FormatBigIntegerValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            // Follows the same rules as FormatIntegerValue, over the Int64 range.
            if (long.TryParse(value, out var result))
            {
                return result;
            }
            return 0;
        }

        private short FormatSmallIntegerValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            // Values outside the Int16 range fail, so "70000" gives 0.
            if (short.TryParse(value, out var result))
            {
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Generates a route based on a fixed-width line
        /// </summary>
        /// <param name="line">the line to be based for route generation</param>
        /// <param name="importSpecification">the specification to be used with the fixed-with line</param>
        /// <returns>a new route based on values in the line</returns>
        private ClsRouteListItem GetRouteFromLine(string line, ImportSpecification importSpecification)
        {
            var route = new ClsRouteListItem();

            try
            {
                foreach (var @field in importSpecification.Fields)
                {
                    if (@field.Skip) continue;
                    // Start is a zero-based character index; a line that ends at or before a
                    // field's Start leaves that field unset.
                    if (line.Length <= @field.Start) continue;
                    // A line that ends inside the field yields only the characters available: with
                    // Start 8 and Width 5, a 10-character line gives the two characters at
                    // positions 8 and 9. Values are stored as raw substrings, including any
                    // padding spaces, with no conversion to the field's data type.
                    var value = line.Length >= @field.Start + @field.Width ? line.Substring(@field.Start, @field.Width) : line.Substring(@field.Start);
                    route.SetValue(@field.DestinationFieldName, value);
                }
                return route;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
    /// <summary>
    /// Holds a field name and a data type name as settable properties; the one-argument constructor
    /// sets only Field and leaves DataType null.
    /// </summary>
    public class TargetField
    {
        public String Field
        {
            get;
            set;
        }
        public string DataType
        {
            get;
            set;
        }
        public TargetField()
        {

        }
        public TargetField(string field)
        {
            Field = field;
        }
    }
}
