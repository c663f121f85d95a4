/*
 * Converts import specifications between the legacy clsImportSpecification and the
 * ImportSpecification entity. Both directions copy the nine header properties one to one and each
 * field's seven properties through the shared CopyField. Each direction builds new objects and a
 * new field list, so the source object is never changed.
 */
using System.Linq;
using RouteImportExportUtility.LegacyTypes;
using SelnoTix.Domain.ASRoute.Entity;

namespace RouteImportExportUtility.Converters
{
    public static class LegacyImportExportSpecificationConverter
    {
        /// <summary>
        /// Each legacy field is copied into a new ImportExportSpecificationField, so the result
        /// holds no field objects from the legacy list; a null Fields list makes Select throw.
        /// </summary>
        public static ImportSpecification ConvertLegacySpecification(clsImportSpecification legacy)
        {
            return new ImportSpecification
            {
                Name = legacy.Name,
                FileFormat = legacy.FileFormat,
                FieldDelimiter = legacy.FieldDelimiter,
                TextQualifier = legacy.TextQualifier,
                DateOrder = legacy.DateOrder,
                DateDelimiter = legacy.DateDelimiter,
                FourDigitYears = legacy.FourDigitYears,
                LeadingZerosInDates = legacy.LeadingZerosInDates,
                DecimalSymbol = legacy.DecimalSymbol,
                Fields = legacy.Fields.Select(f => ImportExportSpecificationToLegacyConverter.CopyField(f, new ImportExportSpecificationField())).ToList()
            };
        }
    }

    public static class ImportExportSpecificationToLegacyConverter
    {
        /// <summary>
        /// The reverse of ConvertLegacySpecification; each field is copied into a new
        /// clsImExSpecField.
        /// </summary>
        public static clsImportSpecification ConvertToLegacySpecification(ImportSpecification specification)
        {
            return new clsImportSpecification
            {
                Name = specification.Name,
                FileFormat = specification.FileFormat,
                FieldDelimiter = specification.FieldDelimiter,
                TextQualifier = specification.TextQualifier,
                DateOrder = specification.DateOrder,
                DateDelimiter = specification.DateDelimiter,
                FourDigitYears = specification.FourDigitYears,
                LeadingZerosInDates = specification.LeadingZerosInDates,
                DecimalSymbol = specification.DecimalSymbol,
                Fields = specification.Fields.Select(f => CopyField(f, new clsImExSpecField())).ToList()
            };
        }

        /// <summary>
        /// One generic copier fills both field types, because the constraint lets T be any
        /// ImportExportSpecificationField subtype, clsImExSpecField included. It returns the same
        /// object it filled, so it can be used directly inside Select.
        /// </summary>
        internal static T CopyField<T>(ImportExportSpecificationField from, T to) where T : ImportExportSpecificationField
        {
            to.Id = from.Id;
            to.FieldName = from.FieldName;
            to.DestinationFieldName = from.DestinationFieldName;
            to.DataType = from.DataType;
            to.Start = from.Start;
            to.Width = from.Width;
            to.Skip = from.Skip;
            return to;
        }
    }
}
