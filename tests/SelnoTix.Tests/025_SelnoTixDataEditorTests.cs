using System;
using System.IO;
using System.Linq;
using SelnoTix.DataEditor.DataReader;
using SelnoTix.DataEditor.DataSaver;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    public class SelnoTixDataEditorTests : IDisposable
    {
        private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DataEditor_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(m_Dir, true);

        [Fact]
        public void EditedDataSetIsSavedAsSemicolonCsvInLineOrder()
        {
            var csv = Path.Combine(m_Dir, "fuel.csv");
            File.WriteAllLines(csv, new[] { "ICAO;PRICE", "EKCH;1.2", "ENGM;1.4" });
            File.WriteAllLines(Path.ChangeExtension(csv, ".csc"), new[] { "ICAO;PRICE", "ICAO;NUMERIC", "Airport;Price", "None", "Fuel prices" });

            var dataSet = new PPS8DataSet(new ASFileName(csv));
            Assert.Equal(new[] { "", "Airport", "Price" }, dataSet.ColumnDescriptions);
            var rows = dataSet.GetData().ToList();
            Assert.True(dataSet.MoveRowDown(rows[0]));
            var inserted = dataSet.InsertRowBelow(rows[1]);
            inserted["ICAO"] = "ESSA";
            inserted["PRICE"] = "1.3";
            rows[1].Delete();

            new CsvFileSaver().SaveData(dataSet, new ASFileName(csv));

            Assert.Equal(new[] { "ICAO;PRICE", "ESSA;1.3", "EKCH;1.2" }, File.ReadAllLines(csv));
        }
    }
}
