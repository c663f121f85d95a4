using System;
using System.IO;
using System.Reflection;
using FastRouting;
using PPSData.FastroutingData;
using Xunit;

namespace SelnoTix.Tests
{
    [Collection("NAV2 as configured")] // the start data is static, as 043's map tests use it
    public class FastRoutingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fr-" + Guid.NewGuid().ToString("N"));

        public FastRoutingTests() => Directory.CreateDirectory(_dir);
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The parsers take only a path holding ":\" and ".ini": here a file named "C:\start.ini" in a
        /// temp folder (also written where MONO_IOMAP turns the backslash into a folder).
        /// </summary>
        private string Ini(params string[] lines)
        {
            string path = Path.Combine(_dir, @"C:\start.ini");
            File.WriteAllLines(path, lines);
            Directory.CreateDirectory(Path.Combine(_dir, "C:"));
            File.WriteAllLines(Path.Combine(_dir, "C:", "start.ini"), lines);
            return path;
        }

        private static IniFileBase Parse(string path)
        {
            var parser = new IniFileParser();
            parser.InitializeParser();
            IniFileBase result = null;
            return parser.ParseIniFile(path, ref result) ? result : null;
        }

        [Fact]
        public void EachIniFormGoesToItsParserWithItsKeys()
        {
            var normal = Parse(Ini("ADEP;EKCH", "dest;ESSA", "ATCROUTE;DCT HMS DCT/", "UNKNOWN;x", "USER;"));
            Assert.IsType<NormalIniFile>(normal);
            Assert.Equal("EKCH", normal.GetValue("ADEP"));
            Assert.Equal("ESSA", normal.GetValue("DEST"));
            Assert.Equal("", normal.GetValue("UNKNOWN"));

            var route = Parse(Ini("SHOWROUTE;", "ATCROUTE;A B", "ACFT;B738"));
            Assert.IsType<ShowRouteIniFile>(route);
            Assert.Equal("A B", route.GetValue("ATCROUTE"));
            Assert.Equal("", route.GetValue("ACFT"));

            var airway = Parse(Ini("SHOWAIRWAY;MAINID=42", "STD;202601021030"));
            Assert.IsType<ShowAirwayIniFile>(airway);
            Assert.Equal("MAINID=42", airway.GetValue("SHOWAIRWAY"));
            Assert.Equal("202601021030", airway.GetValue("STD"));
        }

        [Fact]
        public void MissingFileOrAPathWithoutDriveOrIniIsNoIniFile()
        {
            Ini("ADEP;EKCH");
            Assert.Null(Parse(Path.Combine(_dir, @"C:\missing.ini")));
            File.WriteAllText(Path.Combine(_dir, "start.ini"), "ADEP;EKCH");
            Assert.Null(Parse(Path.Combine(_dir, "start.ini")));
            File.WriteAllText(Path.Combine(_dir, @"C:\start.txt"), "ADEP;EKCH");
            Assert.Null(Parse(Path.Combine(_dir, @"C:\start.txt")));
        }

        [Fact]
        public void RepeatedKeyThrows()
        {
            Assert.Throws<ArgumentException>(() => Parse(Ini("ADEP;EKCH", "adep;ESSA")));
        }

        private static bool MainParses(string path) =>
            (bool)typeof(clsMain).GetMethod("ParseIniFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { path });

        [Fact]
        public void NormalIniSetsTheStartData()
        {
            Assert.True(MainParses(Ini("ADEP;EKCH", "DEST;ESSA", "FLIGHTLEVEL;350", "STD;202601021030", "ATCROUTE;", "OUTPUTDIR;" + _dir)));
            Assert.Equal(PPSData.FastroutingMode.Normal, StartData.StartUpMode);
            Assert.Equal("EKCH", StartData.StrAdep);
            Assert.Equal(350, StartData.ATCFlightLevel);
            Assert.Equal(new DateTime(2026, 1, 2, 10, 30, 0), StartData.STDDate);
            Assert.Equal("NEWROUTE", StartData.ATCRoute);
            Assert.Equal(_dir, StartData.OutputDir);

            Assert.True(MainParses(Ini("SHOWAIRWAY;UN872", "STD;01021030")));
            Assert.Equal(PPSData.FastroutingMode.ShowAirway, StartData.StartUpMode);
            Assert.Equal("UN872", StartData.AirwayId);
            Assert.Equal(1, StartData.STDDate.Month);

            Assert.True(MainParses(Ini("SHOWROUTE;", "ATCROUTE;DCT HMS/", "ADEP;EKCH")));
            Assert.Equal(PPSData.FastroutingMode.ShowRoute, StartData.StartUpMode);
            Assert.Equal("DCT HMS", StartData.ATCRoute);
        }
    }
}
