/*
 * Holds one import specification as plain read-write properties: the file format, field delimiter
 * and text qualifier, how dates and decimals are written, and the list of fields to read.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASRoute.Entity;

namespace RouteImportExportUtility.LegacyTypes
{
    /// <summary>
    /// The import specification as kept in the *.ris files (XmlSerializer layout).
    /// </summary>
    public class clsImportSpecification
    {
        public string Name { get; set; }

        public FileFormats FileFormat { get; set; }

        public string FieldDelimiter { get; set; }

        public TextQualifiers TextQualifier { get; set; }

        public DateOrders DateOrder { get; set; }

        public string DateDelimiter { get; set; }

        public bool FourDigitYears { get; set; }

        public bool LeadingZerosInDates { get; set; }

        public string DecimalSymbol { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new specification can take fields without creating the
        /// list first.
        /// </summary>
        public List<clsImExSpecField> Fields { get; set; } = new List<clsImExSpecField>();
    }
}
