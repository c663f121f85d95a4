using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoTix.BusinessLogic.PathCalculator;
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using WebAutorouteGenerator;
using Xunit;

namespace SelnoTix.Tests
{
    public class WebAutoRouteGeneratorTests
    {
        private static EPoint Pt(string id, double lat, double lon) => new EPoint(1, lat, lon, "EKDK", "", id, "EK", "0", "", id);

        [Fact]
        public void RouteSolverTakesTheShorterOfTwoAirwayPaths()
        {
            var adep = new clsAPT(new clsPosition(55.6, 12.6), "EKCH") { FIR = "EKDK" };
            var start = new clsAutorouteStartData("nav", adep, new clsAPT(new clsPosition(59.6, 17.9), "ESSA"), AutorouteCalcMethod.Distance, 450, false, false);
            var dep = Pt("DEP", 56, 13); var near = Pt("NEAR", 57.5, 15); var far = Pt("FAR", 56, 18); var arr = Pt("ARR", 59, 17.5);
            foreach (var s in new[] { new clsAutoRouteSegment(dep, near, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway),
                new clsAutoRouteSegment(near, arr, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway),
                new clsAutoRouteSegment(dep, far, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway),
                new clsAutoRouteSegment(far, arr, AutorouteCalcMethod.Distance, 350, 350, ASType.Airway) })
                start.AutoRouteSegments.Add(s.Id, s);
            start.FromItemList.Add(new AutorouteDeparturePoint(dep));
            start.ArrPoints.Add("ARR", new clsPosition(59, 17.5));

            var solver = new PathCalculator();
            solver.Initialize(false, false);
            solver.CreateRouteOptNetwork(start);
            var route = solver.CreateRouteOptSolution(start);
            Assert.True(route.Complete);
            Assert.Equal("DEP, NEAR, ARR", route.ToString().Replace("EKCH,", "").Trim());

            start.AutoRouteSegments.Remove("NEAR-ARR");
            solver.CreateRouteOptNetwork(start);
            Assert.Equal("EKCH, DEP, FAR, ARR", solver.CreateRouteOptSolution(start).ToString());
            start.AutoRouteSegments.Remove("FAR-ARR");
            solver.CreateRouteOptNetwork(start);
            Assert.Null(solver.CreateRouteOptSolution(start));
        }

        [Fact]
        public void NatTrackFileParsesTracksAndValidityTimes()
        {
            var day = DateTime.Now.Date;
            string date = day.ToString("MMM dd", CultureInfo.InvariantCulture).ToUpperInvariant();
            string text = "FF CZQXZQZX\r\n(NAT-1/2 TRACKS FLS 310/390 INCLUSIVE\r\n" + date + "/0100Z TO " + date + "/0800Z\r\n" +
                "PART ONE OF TWO PARTS-\r\nA 57/10 58/20 59/30 60/40 61/50 RIKAL\r\nEAST LVLS NIL\r\nNAR N123A N125B-\r\nB 56/10 57/20 58/30 59/40 60/50 NETKI\r\n";
            string dir = Path.Combine(Path.GetTempPath(), "nat" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // the loader wants a Windows full path: on Linux the backslash is part of the file name
            string file = Path.Combine(dir, "WX\\TRACKE.PPS");
            File.WriteAllText(file, text);

            var nat = new clsNATFile();
            var tracks = nat.Load(file);
            Assert.Equal("1", nat.Part);
            Assert.Equal(day.AddHours(1), nat.ValidFrom);
            Assert.Equal(day.AddHours(8), nat.ValidTo);
            Assert.Equal(new[] { "NAT TRACK A", "NAR N123A", "NAR N125B", "NAT TRACK B" }, tracks.Select(t => t.ID));
            Assert.Equal("RIKAL", tracks[0].NATPoints.Last());
            Assert.Throws<Exception>(() => nat.Load("TRACKE.PPS"));

            File.WriteAllText(Path.Combine(dir, "WX\\AUSOTS.PPS"), "ZCZC\r\n(TDM TRK MY15 240301120001 2403011400 2403012100 YMML TEGOD 20S130E YPDN RTS/YMML ML H119 TEGOD)\r\n" +
                "(TDM TRK BP02 240301120002 2403011400 2403012100 YBBN 20S140E YPPH RMK/AUSOTS GROUP B)\r\n");
            var ausots = new clsAUSOTSFile().Load(Path.Combine(dir, "WX\\AUSOTS.PPS"));
            Assert.Equal(new[] { "AUSOTS TRACK MY15", "AUSOTS TRACK BP02" }, ausots.Select(t => t.ID));
            Assert.Equal("YPPH", ausots[1].AUSOTSPoints.Last().ID);
            Directory.Delete(dir, true);
        }
    }
}
