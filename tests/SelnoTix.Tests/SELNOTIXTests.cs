/*
 * Tests the legacy PDF and text helpers against real SQL Server catalogs and files on disk. Each
 * test instance gets its own GUID suffix, so the catalogs it makes through Db do not clash with
 * another test's. Db also points the matching connection setting at the new catalog before the
 * code under test looks it up. Generated PDFs are checked by reading them back with PdfSharp: Read
 * gathers every text string shown and every drawing operator, and the asserts look for whole lines
 * or operator counts in that output. The legacy global state installed for each instance is
 * released in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using SELNOTIX;
using SELNOTIX.FlightPlanning;
using SelnoTix.Legacy;
using Xunit;
using TestSettings = SelnoTix.Tests.SelnoTixLegacyTests.TestSettingsAdapter;

namespace SelnoTix.Tests
{
    public class SELNOTIXTests : IClassFixture<SqlServerFixture>, IDisposable
    {
        private readonly SqlServerFixture _sql;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets a new suffix
        /// and unique catalog names.
        /// </summary>
        private readonly string _suffix = Guid.NewGuid().ToString("N");
        // SelnoTix.Legacy's test set-up: a temp communications folder and connection strings from the test.
        private readonly GlobalState _state = SelnoTixLegacyTests.Install();

        public SELNOTIXTests(SqlServerFixture sql) { _sql = sql; }

        public void Dispose() => _state.Dispose();

        [Theory]
        [InlineData("p?xfid=1&fid=7", "7", "p?xfid=1&fid=9")]
        [InlineData("fid/p?a=1&fid=7&b=2", "7", "fid/p?a=1&fid=9&b=2")]
        public void QueryStringValueIsTheNamedParameters(string link, string value, string replaced)
        {
            // The match is on the parameter name itself: xfid in the first case and the fid path
            // segment in the second are both passed over, giving 7.
            Assert.Equal(value, TextFxs.ExtractQueryStringValue(link, "fid"));
            // Only the value of the matched parameter changes; the rest of the link, including the
            // other parameters and their order, stays as it was.
            Assert.Equal(replaced, TextFxs.ReplaceQueryStringValue(link, "fid", "9"));
        }

        /// <summary>All text shown on the pages, and the drawing operators used.</summary>
        private static (string Text, List<string> Ops) Read(byte[] pdf)
        {
            var text = new StringBuilder();
            var ops = new List<string>();
            void Walk(CObject o)
            {
                // Operators are recorded before their operands are walked, and each string is
                // followed by a newline, so separately drawn runs come out as separate lines in
                // the returned text.
                if (o is COperator op) { ops.Add(op.OpCode.Name); foreach (CObject x in op.Operands) Walk(x); }
                else if (o is CString s) text.Append(s.Value).Append('\n');
                else if (o is CSequence seq) foreach (CObject x in seq) Walk(x);
            }
            // Each page's content stream is parsed into a tree of content objects and walked in
            // page order, so the text of page 1 comes before that of page 2.
            foreach (var page in PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import).Pages) Walk(ContentReader.ReadContent(page));
            return (text.ToString(), ops);
        }

        private string Db(string name, string settingKey)
        {
            string catalog = name + "_" + _suffix;
            // The schema script named after the database is loaded into the new catalog, so tests
            // add only the rows they need.
            _sql.CreateCatalog(catalog, "SELNOTIX/schema/" + name + ".sql");
            // Setting the connection string under the given key is what makes the legacy code,
            // which finds its databases through settings, open this catalog.
            TestSettings.LocalMachine[settingKey] = _sql.ConnectionString(catalog);
            return catalog;
        }

        [Fact]
        public void PpsTextWithFormatCodeAndBoxCharsBecomesAPdfHoldingItsLines()
        {
            // PPSText.txt is written into this folder before the creator is built, so the folder
            // has to exist first.
            string dir = MFileLocationsManager.Instance().PPS2PDFTempDir();
            Directory.CreateDirectory(dir);
            const char Esc = (char)27;
            string box = new string(new[] { (char)218, (char)196, (char)196, (char)191 });
            // Each escape is followed by one code character, and the text is split at both escape
            // pairs, giving the three runs that the first assert expects.
            File.WriteAllText(Path.Combine(dir, "PPSText.txt"), "FLIGHT LOG " + Esc + (char)1 + "ABC123" + Esc + (char)255 + " EKCH-ESSA\r\n" + box + "\r\nFUEL 1200", Encoding.Default);
            var p = new Hashtable { ["sPdfFileName"] = "log.pdf", ["sPdfType"] = "GeneralPPSTextFormatText" };

            var creator = new AS_PPSToPdf_Creator("", true, Path.Combine(Path.GetTempPath(), "selnotix-008-" + _suffix), p);

            var (text, ops) = Read(File.ReadAllBytes(creator.PdfFullFileName));
            // The newlines come from Read, so this shows that each escape pair ends one text run
            // and starts the next.
            Assert.Contains("FLIGHT LOG \nABC123\n EKCH-ESSA", text);
            Assert.Contains("FUEL 1200", text);
            Assert.DoesNotContain(Esc.ToString(), text);
            Assert.DoesNotContain(box.Substring(1, 2), text);
            // The box characters come out as drawn lines, not as text; six or more l (line-to)
            // operators are expected for them.
            Assert.True(ops.Count(o => o == "l") >= 6, "box characters are drawn as lines");
        }

        [Theory]
        [InlineData(202, "2569")] // up double T
        [InlineData(203, "2566")] // down double T
        public void DoubleTBoxCharsMapToTheirCodePage437Characters(int code, string hex)
        {
            Assert.Equal(hex, new AS_PdfDoc().PPSBoxDrawCharToUnicodeHex((char)code));
        }

        [Fact]
        public void PdfIsSavedWithTheCallersExtraParametersAndAFailedSaveIsFalse()
        {
            string catalog = Db("SelnoTix00", "CONNECT_SELNOTIX00");
            // The script makes the table and a procedure whose parameters are the document's GUID
            // and PDF parameters plus the caller's extra @Flight.
            _sql.Execute(catalog, "CREATE TABLE Pdfs (Guid NVARCHAR(40), Pdf IMAGE, Flight NVARCHAR(20));\n-- PROCEDURE as_SavePdf @Guid, @Pdf, @Flight\nINSERT INTO Pdfs VALUES (@Guid, @Pdf, @Flight);\n-- END PROCEDURE");
            // A parameter collection taken from a throwaway command carries the extra values;
            // DrawToDataBase passes them to the procedure next to the GUID and the PDF.
            var extra = new SqlCommand().Parameters;
            extra.AddWithValue("@Flight", "ACM123");
            var doc = new AS_PdfDoc();
            doc.AddSingleLineLabel("FLIGHT LOG", AS_PdfDoc.dpfFontNames.Helvetica, AS_PdfDoc.dpfAlignOptions.Left);

            Assert.True(doc.DrawToDataBase("g1", "@Guid", DataBases.SelnoTix00, "as_SavePdf", "@Pdf", extra));
            Assert.Equal("ACM123", _sql.Scalar(catalog, "SELECT Flight FROM Pdfs WHERE Guid = 'g1'"));
            // Calling a procedure that does not exist makes the save return false instead of
            // throwing.
            Assert.False(doc.DrawToDataBase("g2", "@Guid", DataBases.SelnoTix00, "as_NoSuchProcedure", "@Pdf"));
        }

        [Fact]
        public void NewPageBeforeAnyTextQueuesNoEmptyPage()
        {
            var doc = new AS_PdfDoc { PageNumbering = true };
            // The page break comes before any content, so the document ends with the one labelled
            // page and its footer reads 1 of 1, not 1 of 2.
            doc.NewPage();
            doc.AddSingleLineLabel("FLIGHT LOG", AS_PdfDoc.dpfFontNames.Helvetica, AS_PdfDoc.dpfAlignOptions.Left);
            Assert.Contains("1 of 1", Read(doc.dpfDocAsByteArray()).Text);
        }

        [Fact]
        public void TextOverflowingTheMergePageStartsOnItAndGoesOnToOneNewPage()
        {
            var merge = new ceTe.DynamicPDF.Merger.MergeDocument();
            merge.Pages.Add(new ceTe.DynamicPDF.Page(ceTe.DynamicPDF.PageSize.A4, ceTe.DynamicPDF.PageOrientation.Portrait));
            var doc = new AS_PdfDoc(ref merge);
            // One hundred lines of 10-point Courier are more than one A4 page holds, so the text
            // area breaks once, and its first part goes on the merge page the caller supplied.
            doc.AddNoteTextArea_PgBreakHandled(string.Join("\r\n", Enumerable.Range(1, 100).Select(i => "LINE " + i)), ceTe.DynamicPDF.TextAlign.Left, ceTe.DynamicPDF.Font.Courier, ceTe.DynamicPDF.CmykColor.Black, 10f);
            // Two pages: the merge page and exactly one new page.
            Assert.Equal(2, doc.Pages.Count);
            Assert.NotEmpty(merge.Pages[0].Elements);
        }

        [Fact]
        public void FirWithoutNotamsIsSummedUpWithoutTheHeadingBeforeIt()
        {
            var doc = new AS_PdfDoc { FlightGroup = true };
            // The departure NOTAM section is queued with no rows before the FIR summary is asked
            // for.
            doc.AddNOTAMsByAptType(AS_PdfDoc.SectionHeadingType.FlightGroup, null, new DataRow[0], "1", 1, "EKCH", "CPH", "KASTRUP", "04L");
            // With no rows the FIR gives only its one summary line, starting with CRLF, with no
            // heading text ahead of it.
            Assert.Equal("\r\nFIR EKDK:    No relevant NOTAMs found", doc.FG_AddNOTAMsForFIR("EKDK", new DataRow[0]));
        }

        [Fact]
        public void FlightGroupNotamWithoutCrLfGetsItsRelevanceRefAtColumn90()
        {
            _sql.Execute(Db("SelnoTix00", "CONNECT_SELNOTIX00"), "INSERT INTO QCodeDescriptions VALUES ('MR', 'Runway')");
            var notams = new DataTable();
            for (int i = 0; i < 11; i++) notams.Columns.Add();
            // The first NOTAM has a bare LF inside its text; the reference still goes at the end
            // of the line before the LF.
            notams.Rows.Add("1", "A0001/26", "E) RWY 04L CLSD\nF) SFC", "", "2", "", "", "", "", "", "QMRLC");
            notams.Rows.Add("2", "A0002/26", "E) TWY B CLSD", "", "2", "", "", "", "", "", "QMRLC");
            string text = new AS_PdfDoc { FlightGroup = true }.FG_AddNOTAMsForFIR("EKDK", notams.Select(), "2");
            // 15 characters of text plus 73 spaces fill 88 columns, so II sits in columns 89 and
            // 90.
            Assert.Contains("E) RWY 04L CLSD" + new string(' ', 73) + "II\nF) SFC", text);
            // The shorter 13-character line gets 75 spaces, so II again ends at column 90.
            Assert.EndsWith("E) TWY B CLSD" + new string(' ', 75) + "II", text);
        }

        [Fact]
        public void FlightInformationPackageHoldsTheMetarTheCtotAndTheQCodeDescription()
        {
            Db("PPS_ATR72_Dev", "CONNECT_PPS_ATR72_DEV");
            // This row is what Flight(7) loads: the departure, the ATC id and the scheduled time.
            _sql.Execute("PPS_ATR72_Dev_" + _suffix, "INSERT INTO FlightLogs (ID, FlightLogID, PPSName, DepApt, DestApt, SchTimeDep, ATCID) VALUES (7, 'ACM123-0101', 'ACME', 'EKCH', 'ESSA', '202601010930', 'ACM123')");
            string portal = Db("PilotsPortal", "CONNECT_PILOTSPORTAL");
            _sql.Execute(portal, "INSERT INTO APTUPD (ICAO, IATA, NAME) VALUES ('EKCH', 'CPH', 'KASTRUP'), ('ESSA', 'ARN', 'ARLANDA')");
            _sql.Execute(portal, "INSERT INTO RUNWAYS (ICAO, RWY) VALUES ('EKCH', '04L'), ('EKCH', '22R')");
            _sql.Execute(portal, "INSERT INTO METAR (ICAO, [TEXT]) VALUES ('EKCH', 'EKCH 010920Z 24012KT 9999 FEW030 08/03 Q1012')");
            // The TELREREX flight log id is derived from the ATC id and the flight log id; the
            // same id keys the FlightTimes row and the label lookup.
            string tlxId = TextFxs.GetTelrerexFlightLogIDFromCBFlightNameAndATCID("ACM123", "ACM123-0101");
            _sql.Execute(Db("TELREREX", "CONNECT_TELREREX"), "INSERT INTO FlightTimes VALUES ('ACME', @id, '202601010930', '0930', '0945')", new SqlParameter("@id", tlxId));
            _sql.Execute(Db("SelnoTix00", "CONNECT_SELNOTIX00"), "INSERT INTO QCodeDescriptions VALUES ('MR', 'Runway')");
            var notams = new DataTable();
            for (int i = 0; i < 5; i++) notams.Columns.Add();
            notams.Rows.Add("1", "A0001/26", "A0001/26 NOTAMN\r\nE) RWY 04L/22R CLSD", "QMRLC", "1");

            var flight = new Flight(7);
            // The label is built from the flight log id, the STD and the TELREREX id, which is how
            // the CTOT in FlightTimes reaches the front page.
            string label = (string)TextFxs.GetFlightsLabels(new ArrayList { flight.FlightLogID }, new ArrayList { flight.STD }, false, false, new ArrayList { tlxId }, "ACME")[0];
            var doc = new AS_PdfDoc();
            doc.AddCBInfoPackBoxToFrontPage(label);
            doc.NewPage();
            // Weather and NOTAMs for the departure go on a new page after the front-page box.
            doc.AddWXByAptType(AS_PdfDoc.SectionHeadingType.DepartureAirport, flight.DepartureAirport);
            doc.AddNOTAMsByAptType(AS_PdfDoc.SectionHeadingType.DepartureAirport, flight.DepartureAirport, notams.Select());

            var (text, _) = Read(doc.dpfDocAsByteArray());
            Assert.Contains("EOBT 0930   CTOT 0945", text);
            Assert.Contains("EKCH - CPH - KASTRUP     RWY  04L  22R", text);
            Assert.Contains("EKCH 010920Z 24012KT 9999 FEW030 08/03 Q1012", text);
            // The Q-code QMRLC has MR as its second and third letters, which matches the
            // QCodeDescriptions row and prints as [Runway].
            Assert.Contains("[Runway]", text);
        }
    }
}
