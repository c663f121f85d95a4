/*
 * Creates a CSV file whose only content is a header line copied from a matching .csc template in
 * the program data Configuration directory. CreateCSVFile derives the template path from the CSV's
 * base name, reads and validates the template's first line, then writes that line as the CSV. An
 * existing CSV is kept unless overwriting is requested.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Utility.ASIoUtility;
using System;
using System.IO;

namespace SelnoTix.Legacy
{
    public class CSVFileCreator
    {
        private FileInfo m_CsvFilePath;

        public CSVFileCreator(FileInfo CsvFilePath)
        {
            m_CsvFilePath = CsvFilePath;
        }

        public void CreateCSVFile(bool OverwriteExisting = false)
        {
           // An existing file is left untouched by default, and the method returns without reading
           // the template at all.
           if(m_CsvFilePath.Exists && !OverwriteExisting)
           {
              return;//File already exists - do not overwrite unless OverwriteExisting overwrite is true!
           }

           // The header is read before any deletion, so a missing or invalid template throws while
           // the existing CSV is still intact.
           var cscFilePath = GetCscFilePath();
           var columnHeaders = ReadColumnHeadersFromCSCFile(cscFilePath);
           if (m_CsvFilePath.Exists)
           {
              m_CsvFilePath.Delete();
           }
           // ReadLine drops the line terminator, so the file holds just the header text with no
           // trailing newline.
           File.WriteAllText(m_CsvFilePath.FullName, columnHeaders);
        }

        protected FileInfo GetCscFilePath()
        {
           if(!GetCscDirectory().Exists)
           {
              throw new Exception("The Program Data - Configuration directory does not exist");
           }

           if(m_CsvFilePath == null)
           {
             throw new Exception("The CSV filename must be provided in order to execute this method");
           }

           // Example: a CSV at C:\Data\Report.csv maps to Report.csc inside the Configuration
           // directory, whatever folder the CSV itself is in.
           return new FileInfo(Path.Combine(GetCscDirectory().Path, GetCscFileNameFromCsvFilename(m_CsvFilePath.FullName)));
        }

        protected string GetCscFileNameFromCsvFilename(string CsvFilename)
        {
           return string.Format("{0}.csc", Path.GetFileNameWithoutExtension(CsvFilename));
        }

        protected ASDirectory GetCscDirectory()
        {
            return EApplicationAccessor.GenericInstance.ApplicationSettings.GetProgramDataDir(PPSDataType.Configuration);
        }

        protected string ReadColumnHeadersFromCSCFile(FileInfo CscFilePath)
        {
            if (CscFilePath == null)
            {
                throw new Exception("The CSC filename must be provided in order to execute this method");
            }
            if (!CscFilePath.Exists)
            {
                throw new Exception(string.Format("The CSC file: {0} does not exist", CscFilePath.FullName));
            }

            string cscContent = File.ReadAllText(CscFilePath.FullName);
            if (string.IsNullOrEmpty(cscContent))
            {
                throw new Exception(string.Format("The CSC file: {0} is empty", CscFilePath.FullName));
            }

            // Only the first line counts, and it must be non-empty and contain a semicolon, so
            // "Date;Flight" passes while "Date,Flight" throws.
            StringReader reader = new StringReader(cscContent);
            string columnHeaders = reader.ReadLine();
            if (string.IsNullOrEmpty(columnHeaders))
            {
                throw new Exception(string.Format("The ColumnHeaders line in the CSC file: {0} is empty", CscFilePath.FullName));
            }
            if (columnHeaders.IndexOf(";") < 0)
            {
                throw new Exception(string.Format("The format of the ColumnHeaders line in the CSC file: {0} is not valid", CscFilePath.FullName));
            }
            return columnHeaders;
        }
    }
}
