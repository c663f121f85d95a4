using System.Collections.Generic;
using System.Data;

namespace SelnoTix.DataEditor
{
    /// <summary>
    /// A PPS8 tabular data set: its rows and the metadata read with them. Rule and description
    /// lists are matched to ColumnNames by position.
    /// </summary>
    public interface IPPS8DataSet
    {
        IEnumerable<string> ColumnNames { get; }

        List<string> ValidationRules { get; }

        List<string> ColumnDescriptions { get; }

        IEnumerable<string> VisibleColumnNames { get; }

        IEnumerable<string> VisibleColumnDescriptions { get; }

        string SortColumns { get; }

        string DataDescription { get; }

        bool FirstColumnIsLineNumber { get; }

        IEnumerable<DataRow> GetData();

        DataRow InsertRow(DataRow row);

        DataRow InsertRowBelow(DataRow row);

        bool CanMoveRowUp(DataRow row);

        bool CanMoveRowDown(DataRow row);

        bool MoveRowUp(DataRow row);

        bool MoveRowDown(DataRow row);
    }
}
