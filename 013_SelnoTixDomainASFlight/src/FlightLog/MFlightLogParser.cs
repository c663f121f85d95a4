using System;
using System.Collections.Generic;
using System.Globalization;
using SelnoTix.Domain.ASFlight.Entity.PPSEXE;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// Parses a main log into an EFlightLog. The main log has lines "@@CODE value" (the codes of
    /// MainlogDoubleCode) and blocks "@@STARTCODE" ... "@@END". Masses are in the unit of @@WU
    /// (KG or LB), times in minutes, distances in nautical miles. The alternate sequences come in
    /// the blocks ALT1LOG, ALT2LOG and DALTLOG, in the layout of the sequence files.
    /// </summary>
    public class MFlightLogParser : IMFlightLogParser
    {
        public bool DoParse(string mainLogContent, EFlightSpecification flightSpec, EFlightRoute route, out IFlightLog flightLog)
        {
            flightLog = null;
            if (string.IsNullOrEmpty(mainLogContent))
                return false;

            Dictionary<string, string> values = new Dictionary<string, string>();
            Dictionary<string, string> blocks = new Dictionary<string, string>();
            string[] lines = mainLogContent.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                if (!line.StartsWith("@@"))
                    continue;
                if (line.StartsWith("@@START"))
                {
                    string name = line.Substring(7).Trim();
                    List<string> body = new List<string>();
                    while (++i < lines.Length && !lines[i].StartsWith("@@END"))
                        body.Add(lines[i]);
                    blocks[name] = string.Join("\r\n", body);
                    continue;
                }
                int space = line.IndexOf(' ');
                string code = space < 0 ? line.Substring(2) : line.Substring(2, space - 2);
                values[code] = space < 0 ? "" : line.Substring(space + 1).Trim();
            }

            // A main log without the trip to the destination is no result.
            if (!values.ContainsKey(MainlogDoubleCode.DISTDEST.ToString()) || !values.ContainsKey(MainlogDoubleCode.TIMEDEST.ToString()))
                return false;

            IMassUnit unit = Get(values, MainlogDoubleCode.WU) == "KG" ? (IMassUnit)new Kilogram() : new Pound();
            Func<MainlogDoubleCode, ASMass> mass = c => Number(values, c) is double v ? ASMass.Create(v, unit) : null;
            Func<MainlogDoubleCode, ASTime> time = c => Number(values, c) is double v ? ASTime.Create<Minute>(v) : null;
            Func<MainlogDoubleCode, ASLength> length = c => Number(values, c) is double v ? ASLength.Create<NauticalMile>(v) : null;

            EFlightLog log = new EFlightLog(flightSpec)
            {
                Route = route,
                CalculatedATCRoute = Get(values, MainlogDoubleCode.ROUTE),
                RouteKey = Get(values, MainlogDoubleCode.ROUTEKEY),
                EETFIR = Get(values, MainlogDoubleCode.EETFIR),
                SIDIdent = Get(values, MainlogDoubleCode.SID),
                STARIdent = Get(values, MainlogDoubleCode.STAR),
                HoldingFuelMinuttes = Get(values, MainlogDoubleCode.TIMEHOLD),
                PaxAuto = (int)(Number(values, MainlogDoubleCode.PAX) ?? 0),
                CalculatedPayload = mass(MainlogDoubleCode.LOAD),
                RampMass = mass(MainlogDoubleCode.ARAMP),
                TakeOffMass = mass(MainlogDoubleCode.ATOW),
                LandingMass = mass(MainlogDoubleCode.ELW),
                DestinationDistance = length(MainlogDoubleCode.DISTDEST),
                GreatCircleDistance = length(MainlogDoubleCode.DISTGC),
                Alternate1Waypoints = Block(blocks, "ALT1LOG"),
                Alternate2Waypoints = Block(blocks, "ALT2LOG"),
                DepartureAlternateWaypoints = Block(blocks, "DALTLOG"),
            };
            log.TripPackage.TimePackage = new ETimePackage
            {
                DestinationTime = time(MainlogDoubleCode.TIMEDEST),
                Alternate1Time = time(MainlogDoubleCode.TIMEALT1),
                Alternate2Time = time(MainlogDoubleCode.TIMEALT2),
                TaxiTime = time(MainlogDoubleCode.TIMETAXI),
                Endurance = time(MainlogDoubleCode.TIMEACT)
            };
            log.TripPackage.FuelPackage = new EFuelPackage
            {
                TripFuel = mass(MainlogDoubleCode.FUELDEST),
                Alt1Fuel = mass(MainlogDoubleCode.FUELALT1),
                Alt2Fuel = mass(MainlogDoubleCode.FUELALT2),
                ContingencyFuel = mass(MainlogDoubleCode.FUELCONT),
                TaxiFuel = mass(MainlogDoubleCode.FUELTAXI),
                HoldingFuel = mass(MainlogDoubleCode.FUELHOLD),
                ExtraFuel = mass(MainlogDoubleCode.FUELEXTRA),
                ActualFuel = mass(MainlogDoubleCode.ACTFUEL)
            };
            flightLog = log;
            return true;
        }

        private static string Get(Dictionary<string, string> values, MainlogDoubleCode code) =>
            values.TryGetValue(code.ToString(), out string value) ? value : null;

        private static double? Number(Dictionary<string, string> values, MainlogDoubleCode code) =>
            double.TryParse(Get(values, code), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : (double?)null;

        private static string Block(Dictionary<string, string> blocks, string name) =>
            blocks.TryGetValue(name, out string value) ? value : null;
    }
}
