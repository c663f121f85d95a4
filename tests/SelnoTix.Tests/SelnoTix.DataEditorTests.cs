/*
 * Tests the data editor round trip. A semicolon CSV and its ".csc" schema file are loaded into a
 * PPS8DataSet, which reorders, inserts and deletes rows, and CsvFileSaver writes the result back.
 * A second test runs the rules that ValidationRulesFactory builds from a range string against
 * single cell values.
 */
using System;
using System.IO;
using System.Linq;
using SelnoTix.DataEditor.DataReader;
using SelnoTix.DataEditor.DataSaver;
using SelnoTix.DataEditor.ViewModel.Validation;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    public class SelnoTixDataEditorTests : IDisposable
    {
        /// <summary>
        /// Each test instance creates its own uniquely named temporary directory when this field
        /// initializes, and Dispose deletes it recursively, so tests never share files.
        /// </summary>
        private readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DataEditor_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(m_Dir, true);

        [Fact]
        public void EditedDataSetIsSavedAsSemicolonCsvInLineOrder()
        {
            var csv = Path.Combine(m_Dir, "fuel.csv");
            File.WriteAllLines(csv, new[] { "ICAO;PRICE", "EKCH;1.2", "ENGM;1.4" });
            // The schema file has the same name as the data file. The assertion below shows its
            // description line coming back with an empty entry in front of the two column names.
            File.WriteAllLines(Path.ChangeExtension(csv, ".csc"), new[] { "ICAO;PRICE", "ICAO;NUMERIC", "Airport;Price", "None", "Fuel prices" });

            var dataSet = new PPS8DataSet(new ASFileName(csv));
            Assert.Equal(new[] { "", "Airport", "Price" }, dataSet.ColumnDescriptions);
            var rows = dataSet.GetData().ToList();
            // Trace: the rows start as EKCH, ENGM. Moving EKCH down gives ENGM, EKCH. Inserting
            // below rows[1] (ENGM, now first) puts ESSA second, and deleting ENGM leaves ESSA,
            // EKCH, which is the order the saved lines must follow after the header.
            Assert.True(dataSet.MoveRowDown(rows[0]));
            var inserted = dataSet.InsertRowBelow(rows[1]);
            inserted["ICAO"] = "ESSA";
            inserted["PRICE"] = "1.3";
            rows[1].Delete();

            new CsvFileSaver().SaveData(dataSet, new ASFileName(csv));

            Assert.Equal(new[] { "ICAO;PRICE", "ESSA;1.3", "EKCH;1.2" }, File.ReadAllLines(csv));
        }

        [Theory]
        [InlineData("1-7", "5", true)]
        [InlineData("1-7", "1,8", false)]
        [InlineData("1-7", "x", false)]
        public void RangeRuleFromTheSchemaFailsACellOutsideIt(string rule, string cell, bool valid)
        {
            // A cell counts as valid only when every rule built from the string succeeds, so "1,8"
            // and "x" fail the 1-7 range while "5" passes.
            Assert.Equal(valid, new ValidationRulesFactory(null, null).GetValidationRules(rule).All(r => r.Validate(cell).IsSuccess));
        }
    }
}
