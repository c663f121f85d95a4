/*
 * Turns the text of a main log into an EFlightLog for a given flight specification and route.
 * DoParse wraps the text in an EMainLog, then reads single values through its indexer and whole
 * blocks through Block. Numbers are converted with the invariant culture and given mass, time or
 * length units before they fill the log, its time package and its fuel package. A value that is
 * absent or not a number leaves the matching member null rather than failing the parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASFlight.Entity.PPSEXE;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.FlightLog
{
    /// <summary>
    /// Parses a main log (EMainLog) into an EFlightLog. Masses are in the unit of @@WU
    /// (KG or LB), times in minutes, distances in nautical miles. The alternate sequences come in
    /// the blocks ALT1LOG, ALT2LOG and DALTLOG, in the layout of the sequence files; the flight level
    /// optimization in the block OPTFL.
    /// </summary>
    public class MFlightLogParser : IMFlightLogParser
    {
        /// <summary>
        /// Returns true with flightLog set only when the text is non-empty and holds both the
        /// destination distance and time. Otherwise it returns false and flightLog stays null.
        /// </summary>
        public bool DoParse(string mainLogContent, EFlightSpecification flightSpec, EFlightRoute route, out IFlightLog flightLog)
        {
            flightLog = null;
            if (string.IsNullOrEmpty(mainLogContent))
                return false;

            EMainLog mainLog = new EMainLog(mainLogContent);

            // A main log without the trip to the destination is no result.
            if (mainLog[MainlogDoubleCode.DISTDEST] == null || mainLog[MainlogDoubleCode.TIMEDEST] == null)
                return false;

            // Only the exact text KG selects kilograms; LB, a missing unit or a lowercase kg all
            // fall back to pounds.
            IMassUnit unit = Get(mainLog, MainlogDoubleCode.WU) == "KG" ? (IMassUnit)new Kilogram() : new Pound();
            // These helpers give null for a code whose value is missing or unparseable. A FUELHOLD
            // of "N/A", for example, leaves HoldingFuel null while the rest still parses.
            Func<MainlogDoubleCode, ASMass> mass = c => Number(mainLog, c) is double v ? ASMass.Create(v, unit) : null;
            Func<MainlogDoubleCode, ASTime> time = c => Number(mainLog, c) is double v ? ASTime.Create<Minute>(v) : null;
            Func<MainlogDoubleCode, ASLength> length = c => Number(mainLog, c) is double v ? ASLength.Create<NauticalMile>(v) : null;

            EFlightLog log = new EFlightLog(flightSpec)
            {
                Route = route,
                CalculatedATCRoute = Get(mainLog, MainlogDoubleCode.ROUTE),
                RouteKey = Get(mainLog, MainlogDoubleCode.ROUTEKEY),
                EETFIR = Get(mainLog, MainlogDoubleCode.EETFIR),
                SIDIdent = Get(mainLog, MainlogDoubleCode.SID),
                STARIdent = Get(mainLog, MainlogDoubleCode.STAR),
                HoldingFuelMinuttes = Get(mainLog, MainlogDoubleCode.TIMEHOLD),
                PaxAuto = (int)(Number(mainLog, MainlogDoubleCode.PAX) ?? 0),
                CalculatedPayload = mass(MainlogDoubleCode.LOAD),
                RampMass = mass(MainlogDoubleCode.ARAMP),
                TakeOffMass = mass(MainlogDoubleCode.ATOW),
                LandingMass = mass(MainlogDoubleCode.ELW),
                DestinationDistance = length(MainlogDoubleCode.DISTDEST),
                GreatCircleDistance = length(MainlogDoubleCode.DISTGC),
                Alternate1Waypoints = mainLog.Block("ALT1LOG"),
                Alternate2Waypoints = mainLog.Block("ALT2LOG"),
                DepartureAlternateWaypoints = mainLog.Block("DALTLOG"),
                PilotInCommand = Get(mainLog, MainlogDoubleCode.ATCPIC),
                FlightLevelOptimizationData = EFlightLevelOptimizationData.Parse(mainLog.Block("OPTFL")),
                ATCFlightLevel = Number(mainLog, MainlogDoubleCode.ATCFL) is double level ? new ASFeetFlightLevel((int)level) : null,
            };
            // The time and fuel packages are assigned as new objects and replace whatever the trip
            // package held after construction.
            log.TripPackage.TimePackage = new ETimePackage
            {
                DestinationTime = time(MainlogDoubleCode.TIMEDEST),
                Alternate1Time = time(MainlogDoubleCode.TIMEALT1),
                Alternate2Time = time(MainlogDoubleCode.TIMEALT2),
                TaxiTime = time(MainlogDoubleCode.TIMETAXI),
                Endurance = time(MainlogDoubleCode.TIMEACT),
                CompanyTime = time(MainlogDoubleCode.TIMECOMP)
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
                ActualFuel = mass(MainlogDoubleCode.ACTFUEL),
                CompanyFuel = mass(MainlogDoubleCode.FUELCOMP)
            };
            flightLog = log;
            return true;
        }

        private static string Get(EMainLog mainLog, MainlogDoubleCode code) => mainLog[code];

        /// <summary>
        /// NumberStyles.Float accepts signs, a decimal point and exponents but no thousands
        /// separators, so "12,500" fails and gives null. A null text also gives null.
        /// </summary>
        private static double? Number(EMainLog mainLog, MainlogDoubleCode code) =>
            double.TryParse(mainLog[code], NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : (double?)null;
    }
}
