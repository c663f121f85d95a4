/*
 * Loads a ";"-separated data file into a DataTable that has a line number column first. Edits move
 * rows by renumbering that column, never by reordering the table. GetData returns the live rows
 * sorted by line number, and all insert and move operations work on that sorted view. The column
 * names and metadata come from a matching ".csc" file when one exists, else from the header line.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.DataEditor.DataReader
{
    /// <summary>
    /// A ";"-separated data file in a DataTable whose first column is the in-memory line number;
    /// the metadata comes from the ".csc" file beside it (five lines: column names, validation
    /// rules, column descriptions, sort columns, data description), else from the header line.
    /// </summary>
    public class PPS8DataSet : IPPS8DataSet
    {
        private const string LineNumberColumn = "LineNumber";
        private const char FieldDelimiter = ';';
        private readonly DataTable _table = new DataTable("CSVFile");
        private readonly CSCFileContent _content;

        public PPS8DataSet(ASFileName fileName)
        {
            // Empty lines are dropped before numbering, so line numbers count non-empty data
            // lines, not lines of the file.
            var lines = File.ReadAllLines(fileName.Path).Where(l => l.Length > 0).ToList();
            var header = lines.Any() ? lines[0].Split(FieldDelimiter).ToList() : new List<string>();
            _content = ReadCscFile(Path.ChangeExtension(fileName.Path, ".csc"), header);

            _table.Columns.Add(LineNumberColumn, typeof(int));
            foreach (var columnName in _content.ColumnNames)
            {
                _table.Columns.Add(columnName, typeof(string));
            }

            var lineNumber = 1;
            // Skips the header line. Data rows are numbered from 1 in file order.
            foreach (var line in lines.Skip(1))
            {
                var values = new List<object> { lineNumber++ };
                values.AddRange(line.Split(FieldDelimiter));
                // Pads with empty strings and then takes exactly the column count, so short lines
                // get empty trailing fields and extra fields are dropped; with 3 data columns,
                // "a;b" becomes 1, "a", "b", "".
                values.AddRange(Enumerable.Repeat(string.Empty, _table.Columns.Count));
                _table.Rows.Add(values.Take(_table.Columns.Count).ToArray());
            }
            // Marks the loaded rows as unchanged, so only later edits show as changes in the
            // table.
            _table.AcceptChanges();
        }

        /// <summary>Rule and description lists get an empty entry for the line-number column, so indexes line up with ColumnNames.</summary>
        private static CSCFileContent ReadCscFile(string cscFileName, List<string> header)
        {
            var cscLines = File.Exists(cscFileName) ? File.ReadAllLines(cscFileName) : new string[0];
            // Returns null for any metadata line the ".csc" file lacks, including when the file
            // does not exist.
            string Line(int index) => cscLines.Length > index ? cscLines[index] : null;
            var columnNames = Line(0)?.Split(FieldDelimiter).ToList() ?? header;
            // Prepends one empty entry for the line number column; a missing line gives one empty
            // entry per column name.
            List<string> Aligned(string line) => new[] { string.Empty }.Concat(line?.Split(FieldDelimiter) ?? columnNames.Select(c => string.Empty)).ToList();

            return new CSCFileContent
            {
                ColumnNames = columnNames,
                ValidationRules = Aligned(Line(1)),
                ColumnDescriptions = Aligned(Line(2)),
                SortColumns = Line(3) ?? string.Empty,
                DataDescription = Line(4) ?? string.Empty
            };
        }

        /// <summary>
        /// Includes the line number column first; VisibleColumnNames below skips it.
        /// </summary>
        public IEnumerable<string> ColumnNames => _table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();

        public List<string> ValidationRules => _content.ValidationRules;

        public List<string> ColumnDescriptions => _content.ColumnDescriptions;

        public IEnumerable<string> VisibleColumnNames => ColumnNames.Skip(1);

        public IEnumerable<string> VisibleColumnDescriptions => ColumnDescriptions.Skip(1);

        public string SortColumns => _content.SortColumns;

        public string DataDescription => _content.DataDescription;

        public bool FirstColumnIsLineNumber => true;

        public DataTable Table => _table;

        public IEnumerable<DataRow> GetData()
        {
            // Leaves out deleted and detached rows and returns a sorted list that is fixed before
            // callers change any line numbers.
            return _table.Rows.Cast<DataRow>()
                .Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                .OrderBy(LineNumber)
                .ToList();
        }

        public DataRow InsertRow(DataRow row)
        {
            // The new row takes the given row's number and that row moves down, so the insert
            // lands above it.
            return AddRowAt(LineNumber(row));
        }

        public DataRow InsertRowBelow(DataRow row)
        {
            // For rows numbered 1, 2, 3, inserting below row 2 renumbers row 3 to 4 and gives the
            // new row 3.
            return AddRowAt(LineNumber(row) + 1);
        }

        public bool CanMoveRowUp(DataRow row) => Neighbour(row, -1) != null;

        public bool CanMoveRowDown(DataRow row) => Neighbour(row, 1) != null;

        public bool MoveRowUp(DataRow row) => Swap(row, Neighbour(row, -1));

        public bool MoveRowDown(DataRow row) => Swap(row, Neighbour(row, 1));

        private static int LineNumber(DataRow row) => (int)row[LineNumberColumn];

        /// <summary>The rows from lineNumber on move down one, and the new empty row takes lineNumber.</summary>
        private DataRow AddRowAt(int lineNumber)
        {
            // Iterates the fixed list from GetData, so renumbering rows does not disturb the loop.
            foreach (var dataRow in GetData().Where(r => LineNumber(r) >= lineNumber))
            {
                dataRow[LineNumberColumn] = LineNumber(dataRow) + 1;
            }

            var newRow = _table.NewRow();
            newRow[LineNumberColumn] = lineNumber;
            foreach (DataColumn column in _table.Columns)
            {
                if (column.ColumnName != LineNumberColumn)
                {
                    newRow[column] = string.Empty;
                }
            }
            _table.Rows.Add(newRow);
            return newRow;
        }

        private DataRow Neighbour(DataRow row, int step)
        {
            var rows = GetData().ToList();
            // IndexOf gives -1 for a row that is not in the list, and adding 1 would yield a valid
            // index, so the Contains check decides.
            var index = rows.IndexOf(row) + step;
            return rows.Contains(row) && index >= 0 && index < rows.Count ? rows[index] : null;
        }

        private static bool Swap(DataRow row, DataRow other)
        {
            if (other == null)
            {
                return false;
            }
            // Only the two line numbers are exchanged; the new order shows through the sort in
            // GetData.
            var lineNumber = LineNumber(row);
            row[LineNumberColumn] = LineNumber(other);
            other[LineNumberColumn] = lineNumber;
            return true;
        }
    }
}
