// Stands in for PPS.EXE, the flight calculation engine, which is not in the repository. It does the
// engine's file conversation with SelnoTix.Domain.ASFlight's PPSFlightCalculatorAdapter: started with its communication
// folder (Input, Output, Temp), the weather folder and the NAV data folder, it waits for signal.win
// in Input, reads action.win (UTF-16 "prefix;value" lines) and the FLT or route-compare file it
// names, and writes the result files into the output folder it names, then signal.win there; on
// input it cannot calculate it writes Temp\PPS_ERR.txt instead. Each answer file is written whole
// under another name and then moved into place, so it never appears half-written. The calculation
// is plain: leg distances along the great circle between the route points, times from the cruise
// speed, fuel from the burn per hour. Speed and burn come from aircraft.txt beside the program (one
// "aircraft;true airspeed kt;burn per hour;LB or KG" line per aircraft, standing in for the
// engine's aircraft database); an FBOTRUEAIRSPEED line of the FLT file overrides the speed. The
// main log carries a flight level optimization around the planned level (see CalculateFlight);
// RECALC.TXT and ROUTE.TXT beside it hold the same figures in the layout of SelnoTix.Legacy's RecalcRoute
// (see WriteRecalcAndRoute).
// Points of a compared route are coordinates (5530N01245E) or idents from Input\sesion_apt.csv and
// <NAV data folder>\navpoints.txt ("ident;latitude;longitude").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PPSStandIn
{
    public static class Program
    {
        private const double EarthRadiusNM = 3440.0647948164146;
        private static readonly CultureInfo Ic = CultureInfo.InvariantCulture;
        private static string s_Input, s_Temp, s_NavData;

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: pps <communication folder> [weather folder] [NAV data folder]");
                return 2;
            }
            string comm = args[0];
            s_NavData = args.Length > 2 ? args[2] : "";
            s_Input = Path.Combine(comm, "Input");
            s_Temp = Path.Combine(comm, "Temp");
            Directory.CreateDirectory(s_Input);
            Directory.CreateDirectory(s_Temp);
            string signal = Path.Combine(s_Input, "signal.win");
            while (Directory.Exists(comm))
            {
                if (File.Exists(signal))
                {
                    File.Delete(signal);
                    Handle();
                }
                Thread.Sleep(50);
            }
            return 0;
        }

        private sealed class EngineException : Exception
        {
            public EngineException(string message) : base(message) { }
        }

        private static void Handle()
        {
            try
            {
                Dictionary<string, string> action = ReadPairs(File.ReadAllLines(Path.Combine(s_Input, "action.win"), Encoding.Unicode));
                string output = Need(action, "OUTPUTDIR", "action.win");
                string input = Need(action, "INPUTFILE", "action.win");
                if (!File.Exists(input))
                    throw new EngineException("Input file " + input + " not found");
                Directory.CreateDirectory(output);
                string todo = Need(action, "ACTION", "action.win");
                if (todo == "CALCULATEROUTES")
                    CompareRoutes(input, output, action);
                else if (todo == "CALCULATEFLIGHT" || todo == "RECALCULATEFLIGHT")
                    CalculateFlight(input, output, action);
                else
                    throw new EngineException("Unknown action " + todo);
                Answer(Path.Combine(output, "signal.win"), f => File.WriteAllText(f, DateTime.UtcNow.ToString("o", Ic)));
            }
            catch (Exception e)
            {
                Answer(Path.Combine(s_Temp, "PPS_ERR.txt"), f => File.WriteAllText(f, e is EngineException ? e.Message : e.ToString()));
            }
        }

        /// <summary>
        /// Writes an answer file whole under another name, then moves it into place: the adapter
        /// reads a file as soon as it sees it, so it never sees one half-written.
        /// </summary>
        private static void Answer(string path, Action<string> write)
        {
            string part = path + ".part";
            write(part);
            if (File.Exists(path))
                File.Delete(path);
            File.Move(part, path);
        }

        private static Dictionary<string, string> ReadPairs(IEnumerable<string> lines)
        {
            var pairs = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int i = line.IndexOf(';');
                if (i > 0 && !pairs.ContainsKey(line.Substring(0, i)))
                    pairs[line.Substring(0, i)] = line.Substring(i + 1).Trim();
            }
            return pairs;
        }

        private static string Need(Dictionary<string, string> pairs, string key, string where)
        {
            if (!pairs.TryGetValue(key, out string value) || value.Length == 0)
                throw new EngineException(where + " holds no " + key);
            return value;
        }

        private static double Number(Dictionary<string, string> pairs, string key, double fallback = 0) =>
            pairs.TryGetValue(key, out string v) && double.TryParse(v, NumberStyles.Float, Ic, out double d) ? d : fallback;

        /// <summary>Cruise speed (kt), burn per hour and weight unit (LB or KG) of the aircraft.</summary>
        private static (double tas, double burn, string unit) Performance(string aircraft, double fboSpeed)
        {
            string table = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "aircraft.txt");
            string[] row = File.Exists(table)
                ? File.ReadAllLines(table).Select(l => l.Split(';')).FirstOrDefault(f => f.Length >= 4 && f[0].Trim().Equals(aircraft, StringComparison.OrdinalIgnoreCase))
                : null;
            if (row == null)
                throw new EngineException("Aircraft " + aircraft + " not found in the aircraft database");
            double tas = fboSpeed > 0 ? fboSpeed : double.Parse(row[1], Ic);
            return (tas, double.Parse(row[2], Ic), row[3].Trim().ToUpperInvariant() == "KG" ? "KG" : "LB");
        }

        private static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double r = Math.PI / 180, dLat = (lat2 - lat1) * r, dLon = (lon2 - lon1) * r;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin(dLon / 2), 2);
            return EarthRadiusNM * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        private sealed class Point
        {
            public string Ident, Type, Fir, Procedure, Airway;
            public double Lat, Lon;
            public int FlightLevel;
        }

        private sealed class Leg
        {
            public readonly StringBuilder Log = new StringBuilder("IDENT;PHASE;LAT;LON;FL;LEGDIST;ACCDIST;LEGTIME;ACCTIME;LEGFUEL;ACCFUEL;REMFUEL;TRACK;GS;WIND;PROC\r\n");
            public double Distance, Time, Fuel;
            public readonly List<string> FirEntries = new List<string>();
            public readonly List<(Point P, double Dist, double Time, double Fuel, double Remaining)> Steps = new List<(Point, double, double, double, double)>();
        }

        /// <summary>One log line per point: takeoff at the first, landing at the last, climb and descent next to them, cruise between.</summary>
        private static Leg Fly(List<Point> points, double tas, double burn, double fuelOnBoard)
        {
            var leg = new Leg();
            string fir = null;
            for (int i = 0; i < points.Count; i++)
            {
                Point p = points[i];
                double d = i == 0 ? 0 : Distance(points[i - 1].Lat, points[i - 1].Lon, p.Lat, p.Lon);
                double t = d / tas * 60, f = burn * t / 60;
                leg.Distance += d; leg.Time += t; leg.Fuel += f;
                leg.Steps.Add((p, d, t, f, fuelOnBoard - leg.Fuel));
                int phase = i == 0 ? 0 : i == points.Count - 1 ? 8 : points.Count >= 4 && i == 1 ? 2 : points.Count >= 4 && i == points.Count - 2 ? 6 : 4;
                leg.Log.Append(string.Join(";", p.Ident, phase, F(p.Lat, "0.######"), F(p.Lon, "0.######"), p.FlightLevel, F(d), F(leg.Distance), F(t), F(leg.Time),
                    F(f), F(leg.Fuel), F(fuelOnBoard - leg.Fuel), 0, F(tas, "0"), 0, p.Procedure)).Append("\r\n");
                if (!string.IsNullOrEmpty(p.Fir) && p.Fir != fir)
                {
                    fir = p.Fir;
                    leg.FirEntries.Add(fir + TimeSpan.FromMinutes(Math.Round(leg.Time)).ToString("hhmm", Ic));
                }
            }
            return leg;
        }

        private static string F(double v, string format = "0.###") => v.ToString(format, Ic);

        private static List<Point> RoutePath(List<string> fltLines, string block, int defaultLevel)
        {
            var points = new List<Point>();
            int start = fltLines.IndexOf("START" + block + ";"), end = fltLines.IndexOf("END" + block + ";");
            if (start < 0 || end < start)
                return points;
            foreach (string line in fltLines.Skip(start + 1).Take(end - start - 1))
            {
                string[] f = line.Split(';');
                if (f.Length < 8 || !double.TryParse(f[3], NumberStyles.Float, Ic, out double lat) || !double.TryParse(f[4], NumberStyles.Float, Ic, out double lon))
                    throw new EngineException("Route point '" + line + "' of " + block + " has no position");
                points.Add(new Point
                {
                    Ident = f[2], Type = f[1], Lat = lat, Lon = lon, Fir = f[7], Airway = f[6],
                    FlightLevel = int.TryParse(f[5], out int fl) ? fl : defaultLevel,
                    Procedure = f[1] == "SID" || f[1] == "STAR" ? f[1] : ""
                });
            }
            return points;
        }

        private static void CalculateFlight(string fltPath, string output, Dictionary<string, string> action)
        {
            List<string> lines = File.ReadAllLines(fltPath).ToList();
            Dictionary<string, string> flt = ReadPairs(lines);
            string dep = Need(flt, "DEP", "The flight file"), dest = Need(flt, "DEST", "The flight file");
            var (tas, burn, unit) = Performance(Need(flt, "ACFT", "The flight file"), Number(flt, "FBOTRUEAIRSPEED"));
            tas *= 1 + Number(flt, "AIRCRAFTSPEEDDEV") / 100;
            burn *= 1 + Number(flt, "AIRCRAFTFUELDEVPCT") / 100;
            int level = (int)Number(flt, "FL");
            List<Point> route = RoutePath(lines, "ROUTEPATH", level);
            if (route.Count < 2)
                throw new EngineException("The flight file holds no route path from " + dep + " to " + dest);

            double taxiFuel = Number(flt, "TAXIFUEL"), taxiTime = Number(flt, "TAXITIME");
            Leg trip = Fly(route, tas, burn, 0);
            double fuel = Number(flt, "FUEL", trip.Fuel + taxiFuel);
            trip = Fly(route, tas, burn, fuel - taxiFuel);

            var log = new StringBuilder();
            void Code(string code, object value) => log.Append("@@").Append(code).Append(' ').Append(Convert.ToString(value, Ic)).Append("\r\n");
            Code("FLTID", flt.TryGetValue("FLT", out string ident) ? ident : "");
            Code("DEP", dep);
            Code("DEST", dest);
            Code("ACFT", flt["ACFT"]);
            Code("WU", unit);
            Code("ROUTE", flt.TryGetValue("ATC", out string atc) ? atc : "");
            Code("ATCFL", level);
            if (flt.TryGetValue("CMD", out string pic))
                Code("ATCPIC", pic);
            Code("DISTDEST", F(trip.Distance));
            Code("DISTGC", F(Distance(route[0].Lat, route[0].Lon, route[route.Count - 1].Lat, route[route.Count - 1].Lon)));
            Code("TIMEDEST", F(trip.Time));
            Code("FUELDEST", F(trip.Fuel));
            Code("TIMETAXI", F(taxiTime));
            Code("FUELTAXI", F(taxiFuel));
            Code("ACTFUEL", F(fuel));
            Code("TIMEACT", F((fuel - taxiFuel) / burn * 60));
            Code("FUELEXTRA", F(fuel - taxiFuel - trip.Fuel));
            Code("EETFIR", string.Join(" ", trip.FirEntries));
            Code("PAX", flt.TryGetValue("PAX", out string pax) ? pax : "0");
            if (flt.ContainsKey("ZEROFUELMASS"))
            {
                double zfm = Number(flt, "ZEROFUELMASS");
                Code("LOAD", F(Number(flt, "CARGO")));
                Code("ARAMP", F(zfm + fuel));
                Code("ATOW", F(zfm + fuel - taxiFuel));
                Code("ELW", F(zfm + fuel - taxiFuel - trip.Fuel));
                if (flt.ContainsKey("TAKEOFFMASSLIMIT"))
                {
                    // The underload against the take-off limit, in pounds.
                    Code("UT", "MTOW");
                    Code("UNDER", F((Number(flt, "TAKEOFFMASSLIMIT") - (zfm + fuel - taxiFuel)) * (unit == "KG" ? 2.2046226218 : 1), "0"));
                }
            }
            // Flight level optimization: the trip at 40 and 20 levels below and above the planned
            // one, burning 0.05% less per level higher; cost is the fuel, levels 100-450 valid.
            if (level > 0)
            {
                log.Append("@@STARTOPTFL\r\n");
                for (int optLevel = level - 40; optLevel <= level + 40; optLevel += 20)
                {
                    double optFuel = trip.Fuel * (1 + 0.0005 * (level - optLevel));
                    log.Append(string.Join(";", optLevel, F(trip.Time), F(optFuel), F(optFuel), optLevel >= 100 && optLevel <= 450 ? 1 : 0)).Append("\r\n");
                }
                log.Append("@@END\r\n");
            }
            var alternates = new Dictionary<string, Leg>();
            foreach (var alt in new[] { ("ALT1", "ROUTEPATHALT1", "FLA1"), ("ALT2", "ROUTEPATHALT2", "FLA2"), ("DALT", "ROUTEPATHDALT", "FLATO") })
            {
                List<Point> path = RoutePath(lines, alt.Item2, (int)Number(flt, alt.Item3, level));
                if (path.Count < 2)
                    continue;
                Leg leg = alternates[alt.Item1] = Fly(path, tas, burn, fuel - taxiFuel - trip.Fuel);
                Code("DIST" + alt.Item1, F(leg.Distance));
                Code("TIME" + alt.Item1, F(leg.Time));
                Code("FUEL" + alt.Item1, F(leg.Fuel));
                log.Append("@@START").Append(alt.Item1).Append("LOG\r\n").Append(leg.Log).Append("@@END\r\n");
            }

            Answer(Path.Combine(output, Need(action, "MAINLOG", "action.win")), f => File.WriteAllText(f, log.ToString()));
            Answer(Path.Combine(output, Need(action, "FLTLOGDEST", "action.win")), f => File.WriteAllText(f, trip.Log.ToString()));
            WriteRecalcAndRoute(output, lines, flt, action, trip, alternates, fuel - taxiFuel, tas, burn, level);
        }

        /// <summary>
        /// RECALC.TXT in the VER003 layout that SelnoTix.Legacy's RecalcRoute reads (a header record; DEP,
        /// DEST, ALT1, ALT2 lines of distance, level, ident, position, variation, elevation, runway
        /// length; ten quoted ATC field/data line pairs, here the FLT's ATC lines) and ROUTE.TXT
        /// (VER003, one line of 29 fields per point of the trip). Text is quoted, numbers bare;
        /// what the engine does not work out (wind, ISA, course, holding, elevation) is 0.
        /// </summary>
        private static void WriteRecalcAndRoute(string output, List<string> lines, Dictionary<string, string> flt, Dictionary<string, string> action,
            Leg trip, Dictionary<string, Leg> alternates, double fuelOnBoard, double tas, double burn, int level)
        {
            string T(string key, Dictionary<string, string> from = null) => "\"" + ((from ?? flt).TryGetValue(key, out string v) ? v : "") + "\"";
            string N(double v) => Math.Round(v).ToString(Ic);
            alternates.TryGetValue("ALT1", out Leg alt1);
            var route = trip.Steps;
            var climb = route.Count >= 4 ? route[1] : default;
            var descent = route.Count >= 4 ? route[route.Count - 1] : default;
            var cruise = route.Skip(1).Take(route.Count - 2).Select(s => s.P.FlightLevel).DefaultIfEmpty(level).ToList();
            double load = Number(flt, "CARGO") + Number(flt, "TOTALPAXWEIGHT"), zfm = Number(flt, "ZEROFUELMASS");
            double altDist = alt1?.Distance ?? 0, altTime = alt1?.Time ?? 0;
            var header = new[] { "\"VER003\"", T("FLT"), action.ContainsKey("ACCOUNTNAME") ? T("ACCOUNTNAME", action) : T("ICAOID", action), T("ACFT"), T("ATC"),
                level.ToString(Ic), N(fuelOnBoard + Number(flt, "TAXIFUEL")), N(Number(flt, "PAX")), "\"" + (flt.TryGetValue("DOF", out string dof) ? dof : "") + (flt.TryGetValue("STD", out string std) ? std : "") + "\"",
                N(trip.Distance), T("RUTENAME"), T("ROUTESOURCE"), T(flt.ContainsKey("FBOAIRCRAFTTAILNUMBER") ? "FBOAIRCRAFTTAILNUMBER" : "ACFT"), "\"\"", N(load), N(zfm > 0 ? zfm - load : 0),
                N(climb.Fuel), N(climb.Time), N(descent.Fuel), N(descent.Time), cruise.Min().ToString(Ic), cruise.Max().ToString(Ic),
                N(trip.Distance + altDist), N(altDist), N(trip.Time), N(altTime), "0", N(fuelOnBoard / burn * 60 - trip.Time - altTime),
                F(trip.Fuel), "0", F(alt1?.Fuel ?? 0), N(Number(flt, "CARGO")), N(zfm > 0 ? zfm + fuelOnBoard : 0), N(zfm > 0 ? zfm + fuelOnBoard - trip.Fuel : 0),
                T("FUELPOLICYCODE"), N(Number(flt, "CRUISEPROFILE")), "0" };
            string Airport(string ident, Leg leg, double distance, int fl, bool end = true)
            {
                Point p = leg == null ? null : end ? leg.Steps[leg.Steps.Count - 1].P : leg.Steps[0].P;
                return string.Join(",", p == null ? "0" : N(distance), p == null ? 0 : fl, "\"" + (p == null ? "" : ident) + "\"", F(p?.Lat ?? 0, "0.######"), F(p?.Lon ?? 0, "0.######"), 0, 0, 0);
            }
            alternates.TryGetValue("ALT2", out Leg alt2);
            var recalc = new List<string> { string.Join(",", header), Airport(flt["DEP"], trip, 0, 0, false), Airport(flt["DEST"], trip, trip.Distance, level),
                Airport(flt.TryGetValue("ALT", out string a1) ? a1 : "", alt1, trip.Distance + altDist, (int)Number(flt, "FLA1", level)),
                Airport(flt.TryGetValue("ALT2", out string a2) ? a2 : "", alt2, trip.Distance + (alt2?.Distance ?? 0), (int)Number(flt, "FLA2", level)) };
            var atc = lines.Where(l => l.StartsWith("ATC") && l.IndexOf(';') > 0).Take(10).ToList();
            for (int i = 0; i < 10; i++)
                recalc.AddRange(i < atc.Count ? new[] { "\"" + atc[i].Substring(0, atc[i].IndexOf(';')) + "\"", "\"" + atc[i].Substring(atc[i].IndexOf(';') + 1).Trim() + "\"" } : new[] { "\"\"", "\"\"" });
            Answer(Path.Combine(output, "RECALC.TXT"), f => File.WriteAllLines(f, recalc));

            var points = new List<string> { "VER003" };
            double accDist = 0, accTime = 0, accFuel = 0;
            for (int i = 0; i < route.Count; i++)
            {
                var s = route[i];
                accDist += s.Dist; accTime += s.Time; accFuel += s.Fuel;
                points.Add(string.Join(",", i + 1, "\"" + s.P.Ident + "\"", s.P.FlightLevel, 0, 0, 0, N(s.Time), F(s.Fuel), 0, N(s.Dist), 0, "\"" + s.P.Airway + "\"",
                    F(s.P.Lat, "0.######"), F(s.P.Lon, "0.######"), 0, N(accDist), N(accTime), 0, F(tas, "0"), F(tas, "0"), N(burn), F(trip.Fuel - accFuel), 0, 0,
                    N(s.Remaining), N(trip.Distance - accDist), N(trip.Time - accTime), 0, 0));
            }
            Answer(Path.Combine(output, "ROUTE.TXT"), f => File.WriteAllLines(f, points));
        }

        /// <summary>Position of a route-compare token: a coordinate, or an ident of the session airports or the NAV data points.</summary>
        private static Point Resolve(string token)
        {
            Match m = Regex.Match(token, @"^(\d{2})(\d{2})?([NS])(\d{3})(\d{2})?([EW])$");
            if (m.Success)
            {
                double lat = int.Parse(m.Groups[1].Value) + (m.Groups[2].Success ? int.Parse(m.Groups[2].Value) / 60.0 : 0);
                double lon = int.Parse(m.Groups[4].Value) + (m.Groups[5].Success ? int.Parse(m.Groups[5].Value) / 60.0 : 0);
                return new Point { Ident = token, Lat = m.Groups[3].Value == "S" ? -lat : lat, Lon = m.Groups[6].Value == "W" ? -lon : lon };
            }
            var files = new[] { (Path.Combine(s_Input, "sesion_apt.csv"), 2), (Path.Combine(s_NavData ?? "", "navpoints.txt"), 1) };
            foreach (var (file, latField) in files)
            {
                if (!File.Exists(file))
                    continue;
                string[] f = File.ReadAllLines(file).Select(l => l.Split(';')).FirstOrDefault(x => x.Length > latField + 1 && x[0] == token);
                if (f != null)
                    return new Point { Ident = token, Lat = double.Parse(f[latField], Ic), Lon = double.Parse(f[latField + 1], Ic) };
            }
            throw new EngineException("Route point " + token + " not found");
        }

        private static void CompareRoutes(string comparePath, string output, Dictionary<string, string> action)
        {
            List<string> lines = File.ReadAllLines(comparePath).ToList();
            Dictionary<string, string> file = ReadPairs(lines.TakeWhile(l => !l.StartsWith("ROUTES;")));
            string dep = Need(file, "DEP", "The route compare file"), dest = Need(file, "DEST", "The route compare file");
            var (tas, burn, unit) = Performance(Need(file, "ACFT", "The route compare file"), 0);
            List<string> routes = lines.SkipWhile(l => !l.StartsWith("ROUTES;")).Skip(1).Where(l => l.Trim().Length > 0).ToList();
            if (routes.Count == 0)
                throw new EngineException("The route compare file holds no routes");

            var results = new List<string>();
            foreach (string route in routes)
            {
                string[] f = route.Split(new[] { ';' }, 3);
                if (f.Length < 3)
                    throw new EngineException("Route line '" + route + "' is not index;flight level;route");
                var tokens = f[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Where(t => t != "DCT" && t != dep && t != dest);
                var points = new[] { dep }.Concat(tokens).Concat(new[] { dest }).Select(Resolve).ToList();
                Leg leg = Fly(points, tas, burn, 0);
                results.Add(string.Join(";", f[0], F(leg.Fuel), F(leg.Time), 0, 0, 0));
            }
            Answer(Path.Combine(output, Need(action, "ROUTECMPRESULT", "action.win")), f => File.WriteAllText(f,
                "FUELUNIT;" + (unit == "KG" ? "Kg" : "lbs") + "\r\nCURRENCY;EUR\r\nRESULTS;\r\n" + string.Join("\r\n", results)));
        }
    }
}
