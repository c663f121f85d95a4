/*
 * Tests FLTFileReader and RouteCompareFileSaver. FLT text is made of lines separated by CRLF:
 * key;value settings, and START…/END… blocks whose lines fill typed lists. Files are read either
 * from a temporary path or from a string. A missing file surfaces as LanvaDexException, and saving
 * reports a SaveFileResult instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.LegacyFoundation.LanvaDex.Exceptions;
using Xunit;

namespace SelnoTix.Tests
{
    public class LanvaDexTests
    {
        private static string WriteTemp(string text)
        {
            // A GUID name keeps parallel tests from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".FLT");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LoadsSettingsAndBlocksIntoTheirFields()
        {
            // The circles block opens with a header line (APT;TYPE;DIST;TIME). Only one circle is
            // expected, so the header does not become an entry.
            string path = WriteTemp(string.Join("\r\n",
                "ppsfltver;5", "ATCCALLSIGN;ABC123", "DOF;240501", "STD;0930", "DEP;EKCH", "DEST;KJFK", "ATC;DCT",
                "STARTETOPS;", "BIKF;KEF;KEFLAVIK;63.985;-22.605;-15.5;171;10056", "ENDETOPS;",
                "STARTETOPSCIRCLES;", "APT;TYPE;DIST;TIME", "BIKF;CustomCircle;412;120", "ENDETOPSCIRCLES;",
                "STARTSEOPSSEQ;", "Glide;202405011000;202405011030;55.5;10.25;56;11", "ENDSEOPSSEQ;",
                "STARTSTAY;", "STAY1;013000;1250.5;survey;IFR;EKCH;VFR;EKRN", "ENDSTAY;"));

            FLTFile flt = new FLTFileReader().LoadFLTFile(path);

            Assert.Equal("5", flt.FLTVersion);
            // Callsign, DOF, STD, DEP and DEST are joined with hyphens.
            Assert.Equal("ABC123-240501-0930-EKCH-KJFK", flt.MagicStringWithTime());
            var apt = flt.ExOPSAirportList.Single();
            Assert.Equal(new object[] { "BIKF", "KEFLAVIK", 63.985, -22.605, -15.5, 171 }, new object[] { apt.Identifier, apt.Name, apt.Latitude, apt.Longitude, apt.Variation, apt.Elevation });
            var circle = flt.ETOPSCirclesList.Single();
            Assert.Equal("CustomCircle/412/120", circle.TypeOfCircle + "/" + circle.FlightDistance + "/" + circle.FlightTime);
            var seq = flt.SingleEngineOpsSequences.Single();
            // The times use yyyyMMddHHmm, so 202405011030 is 10:30 on 1 May 2024. The entry
            // longitude is the fifth field.
            Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), seq.ExitTime);
            Assert.Equal(10.25, seq.EntryLongitude);
            var stay = flt.Stay.Single();
            // "013000" reads as 1 h 30 min, which is 90 minutes.
            Assert.Equal(TimeSpan.FromMinutes(90), stay.Duration);
            Assert.Equal(1250.5, stay.Fuel);
            Assert.Equal("EKRN", stay.To);
        }

        [Fact]
        public void BrokenBlockLineEndsTheBlockAndTheRestReadsAsSettings()
        {
            // The GLASGOW line has four fields and a non-numeric value, so it ends the block. The
            // following DEST;EGLL then reads as a setting and replaces KJFK.
            FLTFile flt = new FLTFileReader().GetFLTFileFromString(string.Join("\r\n",
                "DEST;KJFK", "STARTADEQUATE;", "BIKF;KEF;KEFLAVIK;63.985;-22.605;-15.5;171;10056", "EGPF;GLA;GLASGOW;north",
                "DEST;EGLL", "ENDADEQUATE;"));

            Assert.Equal("BIKF", flt.AvailableAdequateAirportList.Single().Identifier);
            Assert.Equal("EGLL", flt.DEST);
        }

        [Fact]
        public void AdditionalAndFinalFuelReadIntoTheirOwnFields()
        {
            FLTFile flt = new FLTFileReader().GetFLTFileFromString(string.Join("\r\n", "ADDITIONALFUEL;1500", "FINALFUEL;2500"));

            // Both values stay as the strings found in the file.
            Assert.Equal(("1500", "2500"), (flt.AdditionalFuelInLbs, flt.FinalFuelInLbs));
        }

        [Fact]
        public void MissingFileIsReportedAsCritical()
        {
            var ex = Assert.Throws<LanvaDexException>(() => new FLTFileReader().LoadFLTFile("/nonexistent/x.FLT"));
            // The message contains the path, and the original FileNotFoundException is kept as
            // InnerException.
            Assert.Contains("/nonexistent/x.FLT", ex.Message);
            Assert.IsType<FileNotFoundException>(ex.InnerException);
        }

        [Fact]
        public void WritesRouteCompareFileAndRefusesMissingDirectory()
        {
            var file = new RouteCompareFile { DOFSTD = "202405010930", DEP = "EKCH", DEST = "KJFK", ACFT = "OYABC", ROUTES = "1;350;DCT" };
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");

            Assert.Equal(SaveFileResult.OK, new RouteCompareFileSaver().SaveRouteCompareFile(path, file));
            // Each field is written as key;value. ROUTES puts its value on the next line, and
            // there is no trailing line break.
            Assert.Equal("DOFSTD;202405010930\r\nDEP;EKCH\r\nDEST;KJFK\r\nACFT;OYABC\r\nROUTES;\r\n1;350;DCT", File.ReadAllText(path));
            // A file in a directory that does not exist returns error instead of throwing.
            Assert.Equal(SaveFileResult.error, new RouteCompareFileSaver().SaveRouteCompareFile(Path.Combine(path + "dir", "x.txt"), file));
        }
    }
}
