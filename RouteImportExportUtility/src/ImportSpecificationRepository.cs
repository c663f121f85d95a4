/*
 * Stores route import specifications as XML files and loads them back. It translates between the
 * ImportSpecification type the program uses and the clsImportSpecification type that is written to
 * disk. Saving converts to that on-disk type and serializes it. Loading deserializes it, converts
 * it back and records the source path in FileName. GetAllSpecifications scans the current
 * account's shared data directory for .ris files and loads each one, skipping any that fail.
 * Failures inside SaveToXml are logged or shown in a message box rather than thrown, while read
 * errors propagate out of LoadSpecification.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Xml.Serialization;
using RouteImportExportUtility.Converters;
using RouteImportExportUtility.LegacyTypes;
using static ASConfiguration.EApplication;
using SelnoTix.UIUtilities.ASMessageBox;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace RouteImportExportUtility
{
    /// <summary>
    /// Repository class for import/export specifications
    /// </summary>
    public class ImportSpecificationRepository : IImportExportSpecificationRepository
    {
        /// <summary>
        /// Constructor of this class
        /// </summary>
        /// <param name="user">the PPS user instance</param>
        public ImportSpecificationRepository(IUser user)
        {
            // The user is kept so GetAllSpecifications can pick the account whose shared data
            // directory it scans.
            User = user;
        }

        /// <summary>
        /// Gets all available specifications
        /// </summary>
        /// <returns>a list of available specifications</returns>
        public IEnumerable<ImportExportSpecificationBase> GetAllSpecifications()
        {
            var allSpecifications = new List<ImportSpecification>();
            // The directory is taken from the application settings' shared data directory for the
            // current account, with the default PPSDataType value passed as the data type.
            var rdi = new DirectoryInfo(((ASPath)GenericInstance.ApplicationSettings.GetSharedDataDir(default(PPSDataType), User.CurrentAccount)).Name);
            // GetFiles with a pattern looks only in this directory, not in its subdirectories.
            var specFiles = rdi.GetFiles("*.ris");
            foreach (var fi in specFiles)
            {
                // A file that cannot be opened, deserialized or converted is logged at debug level
                // and left out, so one bad file does not stop the rest from loading; a directory
                // with no matching files gives an empty list.
                try
                {
                    var importSpecification = ReadFromXml(fi.FullName);
                    allSpecifications.Add(importSpecification);
                }
                catch (Exception ex)
                {
                    ASLogManager.Instance.GetLogger(typeof(ImportSpecificationRepository))
                        .Debug($"Error getting PPS Route Import Specification from file: {ex}");
                }
            }
            return allSpecifications;
        }

        /// <summary>
        /// Adds a specification
        /// </summary>
        /// <param name="specification">the specification to be added</param>
        public void AddSpecification(ImportExportSpecificationBase specification)
        {
            // The as cast turns any specification that is not an ImportSpecification into null,
            // which SaveToXml logs and ignores. The file is written to the path held in the
            // specification's own FileName.
            SaveToXml(specification as ImportSpecification, specification.FileName);
        }

        /// <summary>
        /// Loads a specification
        /// </summary>
        /// <param name="fileName">the filename to read specification from</param>
        /// <returns>the specification</returns>
        public ImportExportSpecificationBase LoadSpecification(string fileName)
        {
            // Unlike GetAllSpecifications, this passes read errors from ReadFromXml on to the
            // caller, with their original stack trace.
            return ReadFromXml(fileName);
        }

        /// <summary>
        /// saves ImpExSpecifications to XML file
        /// </summary>
        private void SaveToXml(ImportSpecification specification, string filename)
        {
            // This outer handler catches any unexpected failure below, such as a serialization or
            // file-write error, and shows it to the user in a message box instead of throwing.
            try
            {
                if (specification == null)
                {
                    ASLogManager.Instance.GetLogger(typeof(ImportSpecificationRepository))
                        .Debug("Could not save specification. Reason: Specification is missing (null)");
                    return;
                }

                if (string.IsNullOrEmpty(filename))
                {
                    ASLogManager.Instance.GetLogger(typeof(ImportSpecificationRepository))
                        .Debug("Could not save specification. Reason: Filename is missing (null or empty)");
                    return;
                }

                try
                {
                    // Constructing a FileInfo checks the path's form without opening the file; a
                    // malformed path throws here and the save stops before any conversion.
                    var fileInfo = new FileInfo(filename);
                }
                catch (Exception ex)
                {
                    ASLogManager.Instance.GetLogger(typeof(ImportSpecificationRepository))
                        .Debug($"Could not save specification. Reason: Filename is not valid. Error: {ex}");
                    return;
                }

                clsImportSpecification legacyImportSpecification = null;

                try
                {
                    // Conversion happens before the file is opened, so a failed or null conversion
                    // leaves any existing file at that path unchanged.
                    legacyImportSpecification =
                        ImportExportSpecificationToLegacyConverter.ConvertToLegacySpecification(specification);
                }
                catch (Exception ex)
                {
                    ASLogManager.Instance.GetLogger(typeof(ImportSpecificationRepository))
                        .Debug(
                            $"Could not save specification. Reason: Error converting specification to legacy type. Error: {ex}");
                    return;
                }

                if (legacyImportSpecification == null)
                {
                    ASLogManager.Instance.GetLogger(typeof(ImportSpecificationRepository))
                        .Debug("Could not save specification. Reason: Conversion of specification resulted in a missing specification (null)");
                    return;
                }

                var xmlSerializer = new XmlSerializer(typeof(clsImportSpecification));
                // A StreamWriter opened on a path creates the file or overwrites an existing one
                // completely.
                using (var streamWriter = new StreamWriter(filename))
                {
                    xmlSerializer.Serialize(streamWriter, legacyImportSpecification);
                }
            }
            catch (Exception ex)
            {
                WpfMessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads an import specification from file
        /// </summary>
        /// <param name="filename">the filename</param>
        /// <returns>the import specification</returns>
        private ImportSpecification ReadFromXml(string filename)
        {
            clsImportSpecification legacyImportSpecification = null;
            Exception readError = null;
            try
            {
                // If the serializer itself cannot be created, the outer handler only shows a
                // message box, and legacyImportSpecification stays null.
                var xmlSerializer = new XmlSerializer(typeof(clsImportSpecification));
                // A file that cannot be opened or is not a valid clsImportSpecification is
                // kept here and rethrown to the caller after this block.
                try
                {
                    using (var streamReader = new StreamReader(filename))
                    {
                        legacyImportSpecification =
                            (clsImportSpecification)xmlSerializer.Deserialize(streamReader);
                    }
                }
                catch (Exception ex)
                {
                    readError = ex;
                }
            }
            catch (Exception ex)
            {
                WpfMessageBox.Show(ex.ToString());
            }

            if (readError != null)
            {
                // ExceptionDispatchInfo rethrows the stored read error itself, keeping its
                // original type and stack trace, instead of wrapping it in a new exception.
                ExceptionDispatchInfo.Capture(readError).Throw();
            }

            var newSpecification = CreateImportSpecification(legacyImportSpecification);
            // The recorded path is the one AddSpecification later uses as the save target.
            newSpecification.FileName = filename;
            return newSpecification;
        }

        /// <summary>
        /// Transforms reads from file into new specification
        /// </summary>
        /// <param name="legacyImportSpecification">specification read from file</param>
        /// <returns>the new specification</returns>
        private ImportSpecification CreateImportSpecification(clsImportSpecification legacyImportSpecification)
        {
            // A null input returns null without calling the converter.
            if (legacyImportSpecification == null)
            {
                return null;
            }

            var newSpecification = LegacyImportExportSpecificationConverter.ConvertLegacySpecification(legacyImportSpecification);
            return newSpecification;
        }

        /// <summary>
        /// Gets the user instance
        /// </summary>
        private IUser User { get; }
    }
}
