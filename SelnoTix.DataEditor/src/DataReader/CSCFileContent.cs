/*
 * Plain property bag that groups column names, per-column validation rules and descriptions, a
 * sort-columns string and a data description.
 */
using System.Collections.Generic;

namespace SelnoTix.DataEditor.DataReader
{
    public class CSCFileContent
    {
        public List<string> ColumnNames { get; set; }

        public List<string> ValidationRules { get; set; }

        public List<string> ColumnDescriptions { get; set; }

        public string SortColumns { get; set; }

        public string DataDescription { get; set; }
    }
}
