/*
 * Writes a data set to a semicolon-delimited text file. The file starts with a header line of
 * column names, followed by one line per row, ordered by the integer in each row's first column.
 * When the data set flags its first column as a line number, that column is dropped from both the
 * header and the rows, so it only drives the ordering. GetIntDataValue parses that ordering key;
 * when a row is null, the column is out of range or the value isn't an integer, it logs a warning
 * and throws, and the exception propagates out of SaveData.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.DataEditor.DataReader;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.DataEditor.DataSaver
{
    public class CsvFileSaver
    {
        private const string FIELD_DELIMITER = ";";

        internal void SaveData(IPPS8DataSet dataset, ASFileName fileName)
        {
            // A null data set or file name writes nothing and raises no error.
            if (dataset == null || fileName == null)
            {
                return;
            }

            var content = new StringBuilder();

            var fieldNames = dataset.ColumnNames;

            if (dataset.FirstColumnIsLineNumber)
            {
                var fieldNameList = fieldNames.ToList();
                fieldNameList.RemoveAt(0);
                fieldNames = fieldNameList;
            }

            content.AppendLine(string.Join(FIELD_DELIMITER, fieldNames));

            // Ordering always uses column 0, even when FirstColumnIsLineNumber is false; for
            // example, first-column values 3, 1, 2 are written in the order 1, 2, 3. OrderBy is
            // lazy, so a parse failure surfaces when the foreach starts, before anything is
            // written.
            var dataRowsByLineNumber = dataset.GetData()
                .OrderBy(d => GetIntDataValue(d, 0));

            foreach (var dataRow in dataRowsByLineNumber)
            {
                var fields = dataRow.ItemArray.Select(field => field.ToString());

                if (dataset.FirstColumnIsLineNumber)
                {
                    // Skipping the first field keeps each row aligned with the header, which had
                    // its first name removed above.
                    fields = fields.Skip(1);
                }

                content.AppendLine(string.Join(FIELD_DELIMITER, fields));
            }

            // The whole text is built in memory and written in one call, which replaces any
            // existing file at that path.
            File.WriteAllText(fileName.Path, content.ToString());
        }

        private int GetIntDataValue(System.Data.DataRow dataRow, int columnNumber)
        {
            int dataValue;

            if (dataRow == null)
            {
                var error = $"Error getting integer value from datarow - row is missing (null)";
                GetLogger().Warning(error);
                throw new Exception(error);
            }

            if (columnNumber < 0 || columnNumber > dataRow.ItemArray.Length)
            {
                var error =
                    $"Error getting integer value from datarow - requested column number: {columnNumber} is out of range (0-{dataRow.ItemArray.Length})";
                GetLogger().Warning(error);
                throw new Exception(error);
            }

            if (!int.TryParse(dataRow[columnNumber].ToString(), out dataValue))
            {
                var error =
                    $"Error getting integer value from datarow - value: {dataRow[columnNumber]} in requested column number: {columnNumber} is not an integer type";
                GetLogger().Warning(error);
                throw new Exception(error);
            }

            return dataValue;
        }

        private ASLog GetLogger()
        {
            return ASLogManager
                .Instance
                .GetLogger(typeof(CsvFileSaver));
        }
    }
}
