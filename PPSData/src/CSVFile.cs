/*
 * Loads a semicolon-separated data file into one DataTable named "CSVFile", lets callers edit it
 * through the DataSet, and writes it back to disk. loadCSV first reads a companion .csc metadata
 * file. Its first five lines give column names, validation rules, descriptions, a sort column and
 * a data description. Those names then take the place of the file's own header names when the
 * table columns are built. Each loaded row carries a generated line number in column 0, which
 * saving leaves out. Saving keeps a ".old" copy next to the target and moves it back if writing
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASIoUtility.FileLockHelper;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
    public class CSVFile : IDisposable
    {
        /// <summary>
        /// Column names from the first .csc line with "LineNumber" put in front, so entry i names
        /// table column i; AddColumn appends to it. After loadCSV it is never empty: with no .csc
        /// it holds "LineNumber" and one empty string.
        /// </summary>
        private List<string> pCSCColumns = new List<string>();
        private List<string> pCSCDescription = new List<string>();
        /// <summary>
        /// Validation rule per column from the second .csc line, shifted by a leading empty entry
        /// so that it lines up with pCSCColumns.
        /// </summary>
        private List<string> pCSCValidate = new List<string>();
        private string pSortColumn = "";
        private DataSet pCSVDataset;
        private FileInfo pCSVFileName;
        /// <summary>
        /// Raw .csc lines, filled by ReadCSCFileContent and shared by every GetCSC* reader; stays
        /// empty when no .csc is found.
        /// </summary>
        private List<string> pCSCLines = new List<string>();
        private string pDataDescription = "";
        /// <summary>
        /// First line of the CSV as read, null until LoadCSVData runs; GetHeaderLine rebuilds the
        /// saved header from it.
        /// </summary>
        private string pCSVHeaderLine;

        /// <summary>
        /// Valid only once loadCSV has created the dataset and its "CSVFile" table.
        /// </summary>
        private DataColumnCollection Columns
        {
            get
            {
                return CSVDataset.Tables["CSVFile"].Columns;
            }
        }

        private List<string> CSCColumns
        {
            get
            {
                return pCSCColumns;
            }
        }

        private List<string> CSCLines
        {
            get
            {
                return pCSCLines;
            }
        }

        public string DataDescription
        {
            get
            {
                return pDataDescription;
            }
        }

        public DataSet CSVDataset
        {
            get
            {
                return pCSVDataset;
            }
        }

        public FileInfo CSVFilename
        {
            get
            {
                return pCSVFileName;
            }
        }

        public List<string> CSCDescription
        {
            get
            {
                return pCSCDescription;
            }
        }

        public string SortColumn
        {
            get
            {
                return pSortColumn;
            }
        }

        /// <summary>
        /// Reads the .csc metadata before building the dataset, because CreateDatasetColumns takes
        /// its column names from pCSCColumns. Returns true when loading finishes; any failure
        /// reaches the caller as an exception, never as a false result.
        /// </summary>
        public bool loadCSV(FileInfo FileName)
        {
            string ColumnNames;

            pCSVFileName = FileName;

            // Load Metadata from .csc file
            ColumnNames = "LineNumber;" + GetCSCColumnNames();
            // Example: a .csc first line "A;B" gives ["LineNumber","A","B"]; with no .csc,
            // "LineNumber;" splits into ["LineNumber",""].
            pCSCColumns = new List<string>(Strings.Split(ColumnNames, ";", Compare: CompareMethod.Binary));
            // The leading ";" adds an empty entry at index 0, so rule i belongs to column i, as
            // with the names.
            ColumnNames = ";" + GetCSCValidationRules();
            pCSCValidate = new List<string>(Strings.Split(ColumnNames, ";", Compare: CompareMethod.Binary));
            ColumnNames = ";" + GetCSCDescriptions();
            pCSCDescription = new List<string>(Strings.Split(ColumnNames, ";", Compare: CompareMethod.Binary));
            // A .csc with fewer than four lines yields an empty string here; "None" is used only
            // when reading throws.
            try
            {
                pSortColumn = GetCSCSortColumns();
            }
            catch (Exception)
            {
                pSortColumn = "None";
            }

            // The fallback text applies only when reading throws; a missing fifth .csc line leaves
            // the description empty.
            try
            {
                pDataDescription = GetCSCDataDescription();
            }
            catch (Exception)
            {
                pDataDescription = "No description available for this data format. Double click to add a line below, highlight and press del to delete a line.";
            }

            // Create dataset
            pCSVDataset = new DataSet();
            // Every other member finds the table by this name.
            CSVDataset.Tables.Add("CSVFile");

            // Load CSV file into datatable
            LoadCSVData();
            return true;
        }

        /// <summary>
        /// Fills the "CSVFile" table. The header line defines the columns, and each later non-empty
        /// line becomes a row with a generated number in column 0 and its fields fitted to the
        /// column count.
        /// </summary>
        private void LoadCSVData()
        {
            try
            {
                string LineString;
                var LineData = Array.Empty<string>();
                IFileLockHelper flh = new FileLockHelper();
                // Waits for the lock helper to report the file free for reading; a FileLockFailure
                // result becomes an exception carrying the helper's message.
                FileLockResult flr = flh.AwaitFileReadUnlocked(CSVFilename.FullName, 1500);
                if (flr.FileLockStatus == EFileLockStatus.FileLockFailure)
                {
                    throw new Exception(flr.Message);
                }
                var theFile = Microsoft.VisualBasic.FileIO.FileSystem.OpenTextFileReader(CSVFilename.FullName);
                // Consumes the header line, so the loop below sees only data lines.
                CreateDatasetColumns(theFile);
                // Row numbers start at 10 and rise by one per non-empty line; each is prepended as
                // the first field, so it lands in the LineNumber column.
                int line = 10;
                while (!theFile.EndOfStream)
                {
                    LineString = theFile.ReadLine();
                    // Ignore empty lines
                    if (Strings.Len(LineString) == 0)
                        continue;
                    LineString = $"{line.ToString()};{LineString}";
                    LineData = Strings.Split(LineString, ";");

                    // When a row is wider than the table and exactly as wide as the .csc name
                    // list, the columns are rebuilt from the .csc names. Example: header "A;B;C"
                    // gives 4 columns, a .csc naming five columns gives 6 list entries, and a
                    // five-field line plus its number has 6 values, so the table is rebuilt with 6
                    // columns.
                    if (LineData.Length > CSVDataset.Tables["CSVFile"].Columns.Count && (LineData.Length == CSCColumns.Count))
                        CreateDatasetColumns(CSCColumns);

                    // Accomodate for invalid csv files (ones with too many columns)
                    if (LineData.Length > CSVDataset.Tables["CSVFile"].Columns.Count)
                    {
                        // Fields past the last column are dropped.
                        Array.Resize(ref LineData, CSVDataset.Tables["CSVFile"].Columns.Count);
                    }

                    // If CSV file contains empty columns at the end
                    if (CSVDataset.Tables["CSVFile"].Columns.Count > LineData.Length)
                    {
                        // Short rows are lengthened to one value per column so Rows.Add accepts
                        // them; Array.Resize fills the new slots with null.
                        Array.Resize(ref LineData, CSVDataset.Tables["CSVFile"].Columns.Count);
                        var lastIndex = LineData.Length - 1;
                        int lastColumnIndex = CSVDataset.Tables["CSVFile"].Columns.Count - 1;
                        for (int i = lastIndex; i <= lastColumnIndex; i++)
                            LineData[i] = string.Empty;
                    }

                    try
                    {
                        // Values are matched to columns by position, so column 0 receives the line
                        // number.
                        CSVDataset.Tables["CSVFile"].Rows.Add(LineData);
                    }
                    catch (ArgumentException ex)
                    {
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }


                    line = (int)Math.Round(line + 1.0d);
                }
                theFile.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a lock failure or a row that Rows.Add rejects, is
                // rethrown as a plain Exception whose message is the original exception's full
                // ToString text.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the next line from the reader as the header, keeps it in pCSVHeaderLine, and
        /// builds columns from its ';' fields with "LineNumber" in front.
        /// </summary>
        private void CreateDatasetColumns(StreamReader CSVFile)
        {
            pCSVHeaderLine = CSVFile.ReadLine();
            var SplitColumnNames = new List<string>(Strings.Split(pCSVHeaderLine, ";", Compare: CompareMethod.Binary));
            SplitColumnNames.Insert(0, "LineNumber");
            CreateDatasetColumns(SplitColumnNames);
        }

        /// <summary>
        /// Drops all existing columns and adds one per name; a .csc name at the same index takes
        /// the place of the given name. Each column is named with its index in brackets, e.g. "LAT"
        /// at index 2 becomes "LAT[2]", which keeps repeated names distinct; ContainsColumn strips
        /// this suffix again.
        /// </summary>
        private void CreateDatasetColumns(List<string> ColumnNames)
        {
            int index = 0;
            CSVDataset.Tables["CSVFile"].Columns.Clear();

            foreach (var Name in ColumnNames)
            {
                string DataColumnHeader;
                DataColumnHeader = Name;
                if (CSCColumns is object && (CSCColumns.Count > 0 && CSCColumns.Count > index))
                {
                    DataColumnHeader = CSCColumns[index];
                }

                var ColumnName = new DataColumn(DataColumnHeader + $"[{index.ToString()}]");
                // Cells left unset when a row is created hold an empty string rather than DBNull.
                ColumnName.DefaultValue = string.Empty;
                try
                {
                    CSVDataset.Tables["CSVFile"].Columns.Add(ColumnName);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                index = (int)Math.Round(index + 1.0d);
            }
        }

        /// <summary>
        /// Fills CSCLines from the .csc file that belongs to the loaded CSV. It reads only while
        /// CSCLines is empty and the CSV exists. After one successful read, later calls reuse the
        /// cached lines, but a missing or empty .csc is looked for again on each call.
        /// </summary>
        private void ReadCSCFileContent()
        {
            try
            {
                if (CSCLines.Count == 0 && (CSVFilename is object && CSVFilename.Exists))
                {
                    string LineString;
                    FileInfo CSCFilename;
                    // Under the PPS2CB settings type the .csc sits beside the CSV; otherwise it is
                    // looked up by file name in the program-data configuration directory.
                    if (MSettingsManager.Instance().GetSettingsLegacyType().Equals(SettingsLegacyTypes.PPS2CB))
                    {
                        CSCFilename = new FileInfo(CSVFilename.FullName.Replace(".csv", ".csc"));
                    }
                    else
                    {
                        CSCFilename = new FileInfo(Path.Combine(MFileLocationsManager.Instance().ProgramDataConfigurationDir(), CSVFilename.Name.Replace(".csv", ".csc")));
                    }
                
                    if (CSCFilename.Exists)
                    {
                        StreamReader SR;
                        // Code page 1252 is used when PPS2CBSettings.SpecialTextEncoding is set;
                        // otherwise the platform default encoding is used.
                        if (PPS2CBSettings.SpecialTextEncoding)
                            SR = new StreamReader(CSCFilename.FullName, Encoding.GetEncoding(1252));
                        else
                            SR = new StreamReader(CSCFilename.FullName, Encoding.Default);
                        try
                        {
                            LineString = SR.ReadLine();
                            // Collects every line until ReadLine returns null at end of file.
                            while (LineString is object)
                            {
                                CSCLines.Add(LineString);
                                LineString = SR.ReadLine();
                            }
                            SR.Close();
                            SR = null;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Error reading CSC Metadata file for {CSVFilename.FullName}", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the first .csc line with double quotes removed, or an empty string when there
        /// are no .csc lines.
        /// </summary>
        private string GetCSCColumnNames()
        {
            string outString = "";
            try
            {
                ReadCSCFileContent();

                if (CSCLines.Count > 0)
                    outString = CSCLines[0].Replace("\"", "");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return outString;
        }

        /// <summary>
        /// Returns the second .csc line, the raw validation rules, or an empty string.
        /// </summary>
        private string GetCSCValidationRules()
        {
            string outString = "";
            try
            {
                ReadCSCFileContent();
                if (CSCLines.Count > 1)
                    outString = CSCLines[1];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return outString;
        }

        /// <summary>
        /// Returns the third .csc line, the per-column descriptions, or an empty string.
        /// </summary>
        private string GetCSCDescriptions()
        {
            string outString = "";
            try
            {
                ReadCSCFileContent();
                if (CSCLines.Count > 2)
                    outString = CSCLines[2];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return outString;
        }

        /// <summary>
        /// Returns the fourth .csc line, or an empty string when the file has fewer lines.
        /// </summary>
        private string GetCSCSortColumns()
        {
            string outString = "";
            try
            {
                ReadCSCFileContent();
                if (CSCLines.Count > 3)
                    outString = CSCLines[3];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return outString;
        }

        /// <summary>
        /// Returns the fifth .csc line, or an empty string when the file has fewer lines.
        /// </summary>
        private string GetCSCDataDescription()
        {
            string outString = "";
            try
            {
                ReadCSCFileContent();
                if (CSCLines.Count > 4)
                    outString = CSCLines[4];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return outString;
        }

        /// <summary>
        /// Returns the same DataSet instance the class holds, so edits made by the caller are what
        /// saveCSV writes.
        /// </summary>
        public DataSet GetDataSet()
        {
            try
            {
                return CSVDataset;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the held DataSet; later saves and column lookups read its "CSVFile" table, and
        /// saveCSV skips its column 0 as the line number.
        /// </summary>
        internal void SetDataSet(DataSet Data)
        {
            try
            {
                pCSVDataset = Data;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
      
        /// <summary>
        /// Saves back to the file given to loadCSV.
        /// </summary>
        public void saveCSV()
        {
            saveCSV(CSVFilename);
        }

        /// <summary>
        /// Writes the header and every row of the table to FileName, after copying any existing
        /// file to FileName.old. If the lock check, the open or any write fails, the .old copy is
        /// moved back over FileName and the error is rethrown with the file named in the message.
        /// </summary>
        public void saveCSV(FileInfo FileName)
        {
            
            // Make a copy of the file before updating it
            SaveCopyOfFile(FileName);

            try
            {
                
                IFileLockHelper flh = new FileLockHelper();
                // Waits for the lock helper to report the loaded file free for writing; a
                // FileLockFailure sends the save through the restore path below.
                FileLockResult flr = flh.AwaitFileWriteUnlocked(CSVFilename.FullName, 1500);
                if (flr.FileLockStatus == EFileLockStatus.FileLockFailure)
                {
                    throw new Exception(flr.Message);
                }
                // append: false truncates, so the file is rewritten in full.
                var theFile = Microsoft.VisualBasic.FileIO.FileSystem.OpenTextFileWriter(FileName.FullName, append: false);
                try
                {
                    // The header comes from GetHeaderLine, not from the table's bracketed column
                    // names.
                    theFile.WriteLine(GetHeaderLine());
                    foreach (DataRow RowItr in CSVDataset.Tables["CSVFile"].Rows)
                    {
                        var lastColumnIndex = CSVDataset.Tables["CSVFile"].Columns.Count - 1;
                        // Starts at 1 to leave out the generated LineNumber column.
                        for (int i = 1; i <= lastColumnIndex; i++)
                        {
                            // DBNull cells are written as empty fields.
                            if (!RowItr[i].Equals(DBNull.Value))
                                theFile.Write(RowItr[i]);
                            // Separators go between fields only, never after the last one; values
                            // A, "", C give "A;;C".
                            if (i < CSVDataset.Tables["CSVFile"].Columns.Count - 1)
                                theFile.Write(";");
                        }
                        // Line ends are written as CR LF on every platform.
                        theFile.Write("\r\n");
                    }
                }
                catch (Exception ex)
                {
                    theFile.Close();
                    throw ex;
                }
                theFile.Close();
            }
            catch (Exception ex)
            {
                // Puts the pre-save copy back in place of the partly written file.
                RestoreOldFile(FileName);
                throw new Exception($"Failed to save file: {FileName}", ex);
            }
        }

        /// <summary>
        /// Copies the loaded file, overwriting exportFileName if it exists, then sets the copy's
        /// creation and last-write times to the current UTC time.
        /// </summary>
        public void ExportCopyOfFile(string exportFileName)
        {
            CSVFilename.CopyTo(exportFileName, true);
            File.SetCreationTimeUtc(exportFileName, DateTime.UtcNow);
            File.SetLastWriteTimeUtc(exportFileName, DateTime.UtcNow);
        }

        public void SaveCopyOfFile()
        {
            SaveCopyOfFile(CSVFilename);
        }

        /// <summary>
        /// Replaces FileName.old with a copy of FileName; does nothing when FileName does not
        /// exist, so any earlier .old file is left as it was.
        /// </summary>
        public void SaveCopyOfFile(FileInfo FileName)
        {
            if (FileName.Exists)
            {
                var oldFileName = new FileInfo(FileName.FullName + ".old");
                if (oldFileName.Exists)
                    oldFileName.Delete();
                FileName.CopyTo(oldFileName.FullName);
            }
        }

        public void RestoreOldFile()
        {
            RestoreOldFile(CSVFilename);
        }

        /// <summary>
        /// Deletes Filename if present and renames Filename.old to it, so the backup is used up by
        /// the restore.
        /// </summary>
        public void RestoreOldFile(FileInfo Filename)
        {
            var oldFilename = new FileInfo(Filename.FullName + ".old");
            if (Filename.Exists)
                Filename.Delete();
            oldFilename.MoveTo(Filename.FullName);
        }

        /// <summary>
        /// Joins the CSCColumns entries with ';'; SkipFirstColumn drops entry 0, the LineNumber
        /// name. An empty result so far is replaced rather than extended, so empty names before the
        /// first non-empty one vanish: ["LineNumber","","D"] with the skip gives "D".
        /// </summary>
        public string GetColumnNames(bool SkipFirstColumn = false)
        {
            string outList = string.Empty;
            foreach (var Name in CSCColumns)
            {
                if (SkipFirstColumn)
                {
                    // Skip when reading from the CSVDatabase
                    SkipFirstColumn = false;
                    continue;
                }

                if (string.IsNullOrEmpty(outList))
                    outList = Name;
                else
                {
                    outList = $"{outList};{Name}";
                }
            }

            return outList;
        }

        /// <summary>
        /// Uses the CSC column names when they cover the file header; otherwise keeps the header
        /// line read from the file, followed by the names of any columns added after loading.
        /// </summary>
        private string GetHeaderLine()
        {
            // Without a header line, which happens when LoadCSVData has not run, the .csc names
            // are used.
            if (pCSVHeaderLine == null)
                return GetColumnNames(true);
            var headerNames = Strings.Split(pCSVHeaderLine, ";", Compare: CompareMethod.Binary);
            // A .csc that names at least as many columns as the header has fields wins;
            // CSCColumns.Count - 1 leaves out LineNumber.
            if (CSCLines.Count > 0 && CSCColumns.Count - 1 >= headerNames.Length)
                return GetColumnNames(true);
            var names = new List<string>(headerNames);
            // extra counts columns added after loading. Example: header "A;B;C" without a .csc
            // gives 4 table columns and CSCColumns ["LineNumber",""]; AddColumn("D") makes 5
            // columns and appends "D", so extra is 5 - 1 - 3 = 1, the loop reads CSCColumns[2],
            // and the result is "A;B;C;D".
            int extra = Columns.Count - 1 - headerNames.Length;
            // The lower bound of 1 keeps LineNumber out when extra exceeds the number of .csc
            // names.
            for (int i = Math.Max(CSCColumns.Count - extra, 1); i < CSCColumns.Count; i++)
                names.Add(CSCColumns[i]);
            return string.Join(";", names);
        }

        /// <summary>
        /// Compares ColumnName, ignoring case, with each column caption, either whole or with its
        /// bracketed index suffix removed, and returns true on the first match. Captions default to
        /// the column names built above.
        /// </summary>
        public bool ContainsColumn(string ColumnName)
        {
            bool ColumnFound = false;
            try
            {
                foreach (DataColumn Column in Columns)
                {
                    if ((Column.Caption.ToLower() ?? "") == (ColumnName.ToLower() ?? ""))
                    {
                        ColumnFound = true;
                        break;
                    }
                    // Detect columns with index at the end, e.g. LAT[2]
                    if (Column.Caption.IndexOf("[") >= 0 && Column.Caption.IndexOf("]") >= 0)
                    {
                        // Example: caption "LAT[2]" matches "lat", since the text before "[" is
                        // trimmed and lowercased.
                        if (Column.Caption.Substring(0, Column.Caption.IndexOf("[")).Trim().ToLower() == ColumnName.ToLower())
                        {
                            ColumnFound = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return ColumnFound;
        }

        /// <summary>
        /// Appends an empty-string column to the table and, when CSCColumns has entries, adds its
        /// name to CSCColumns so GetHeaderLine can write it on save. Nothing happens when there is
        /// no dataset or table.
        /// </summary>
        public void AddColumn(string ColumnName)
        {
            try
            {
                if (CSVDataset is object && CSVDataset.Tables["CSVFile"] is object)
                {
                    // The suffix is the column count minus one: with columns [0] to [4] present,
                    // the new column is named ColumnName[4].
                    int Index = CSVDataset.Tables["CSVFile"].Columns.Count - 1;
                    var ColumnNamecol = new DataColumn(ColumnName + $"[{Index.ToString()}]");
                    ColumnNamecol.DefaultValue = string.Empty;
                    try
                    {
                        CSVDataset.Tables["CSVFile"].Columns.Add(ColumnNamecol);
                        if (CSCColumns is object && (CSCColumns.Count > 0))
                        {
                            CSCColumns.Add(ColumnName);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the held DataSet, which may be one passed in through SetDataSet.
        /// </summary>
        public void Dispose()
        {
            if (pCSVDataset != null)
                pCSVDataset.Dispose();
        }
    }
}
