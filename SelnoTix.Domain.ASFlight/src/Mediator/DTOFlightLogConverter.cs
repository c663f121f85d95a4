/*
 * Turns a flight and its calculated log into the NM service's flight log DTO, then writes that DTO
 * out as the text of an ICAO FPL message. ToDTOFlightLog builds the DTO through the service helper
 * and fills in the alternates. GenerateShortATC reads only the DTO and builds items 7 to 18 line
 * by line. The private helpers map the enums and the equipment flags to the letters of items 8, 9,
 * 10a and 10b. Missing parts fall back to defaults such as I, G, N or 0000 rather than failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// Writes the NM service's flight log (the ICAO FPL lite form's data) as ATC text.
    /// </summary>
    public static class DTOFlightLogConverter
    {
        /// <summary>
        /// The flight and its calculated log as the NM service's flight log (to edit the ATC flight plan by
        /// hand): the calculated ATC route, distance and time when there is a log, else the flight's route.
        /// </summary>
        public static EDTOFlightLog ToDTOFlightLog(EFlightSpecification flightSpec, EFlightLog flightLog)
        {
            // When the aircraft is not an EAircraft, a cruise speed of 0 is passed.
            var aircraft = flightSpec.Aircraft as SelnoTix.Domain.Aircraft.EAircraft;
            // The route is taken from the log's calculated ATC route, else the flight route's ATC
            // route, else empty. The distance is truncated to whole nautical miles, so 412.8 NM
            // gives 412. Distance and time are 0 when there is no log.
            var dto = new SelnoTix.Foundation.BeldeZa.Helpers.FlightPlanValidationAndRouteAssistanceServiceReferenceHelper().CreateEDTOFlightLog(
                flightSpec.User, flightSpec.Aircraft, flightSpec.FlightRules, flightSpec.ATCTypeOfFlight,
                aircraft == null ? 0 : aircraft.GetCruiseSpeed(flightSpec.Flightlevel), flightSpec.DepartureAirport, flightSpec.DestinationAirport,
                flightSpec.DepartureTime, flightSpec.Flightlevel, flightLog?.CalculatedATCRoute ?? flightSpec.FlightRoute?.ATCRoute ?? string.Empty,
                (int)(flightLog?.DestinationDistance?.In<SelnoTix.Utility.ASUnits.Length.NauticalMile>() ?? 0),
                flightLog?.FlightDestinationTime?.In<SelnoTix.Utility.ASUnits.Time.Minute>() ?? 0);
            // The alternates are set after the helper call and carry only the ICAO code. They are
            // null when the flight has none.
            dto.FlightSpecification.ALT1 = flightSpec.ALT1 == null ? null : new EDTOAirport { ICAOCode = flightSpec.ALT1.Identifier };
            dto.FlightSpecification.ALT2 = flightSpec.ALT2 == null ? null : new EDTOAirport { ICAOCode = flightSpec.ALT2.Identifier };
            return dto;
        }

        /// <summary>
        /// The ICAO FPL message, items 7 to 18, one item group a line:
        /// (FPL-ID-RT / -TYPE/W-EQ/SSR / -DEPHHMM / -SPEEDLEVEL ROUTE / -DESTEET ALTN ALTN / -ITEM18).
        /// </summary>
        public static string GenerateShortATC(EDTOFlightLog flightLog)
        {
            EDTOFlightSpecification spec = flightLog.FlightSpecification;
            // Without ATC data, a fresh object is used, so the letter helpers fall back to
            // whatever defaults it holds.
            EDTOFlightATCData atc = spec.ATCData ?? new EDTOFlightATCData();
            EDTOAircraftType type = spec.Aircraft?.AircraftTypeSpecification?.AircraftType;
            EDTOAircraftEquipment equipment = spec.Aircraft?.AircraftATCInfo?.AircraftEquipment;
            var fpl = new StringBuilder();
            // Item 7 and item 8: callsign, then the flight rules letter and the flight type
            // letter, e.g. "(FPL-ABC123-IS".
            fpl.AppendFormat("(FPL-{0}-{1}{2}\r\n", spec.ATCCallsign, FlightRulesLetter(atc.FlightRules), FlightTypeLetter(atc.ATCFlightType));
            // Item 9: the count is written only above one aircraft. The wake category's integer
            // value indexes "LMHJ", so the enum must stay numbered in that order. A missing type
            // falls back to Medium.
            fpl.AppendFormat("-{0}{1}/{2}-{3}/{4}\r\n", atc.NumberOfAircrafts > 1 ? atc.NumberOfAircrafts.ToString() : "", type?.AircraftICAOId,
                "LMHJ"[(int)(type?.WakeTurbulenceCategory ?? EDTOAircraftWakeTurbulenceCategory.Medium)],
                EquipmentCode(equipment?.RadioAndNavEquipment), SurveillanceCode(equipment?.SurveillanceEquipment));
            // Item 13: departure code plus the time as HHmm, so 14:05 gives "1405".
            fpl.AppendFormat("-{0}{1:HHmm}\r\n", spec.DepartureAirport?.ICAOCode, spec.DepartureTime);
            fpl.AppendFormat("-{0}{1} {2}\r\n", spec.GetATCSpeed(), spec.GetATCFlightLevel(), spec.FlightRoute?.ATCRoute?.Trim());
            // Item 16: destination code plus the EET, taken from the actual flight time.
            fpl.AppendFormat("-{0}{1}", spec.DestinationAirport?.ICAOCode, HoursMinutes(flightLog.FlightTimes?.ActualTime));
            // Alternates that are null or have a blank code are left out, so none, one or two may
            // follow.
            foreach (var alternate in new[] { spec.ALT1, spec.ALT2 }.Where(a => !string.IsNullOrWhiteSpace(a?.ICAOCode)))
                fpl.Append(" " + alternate.ICAOCode);
            string otherInfo = atc.ATCOtherItemFieldList?.ToString();
            // Item 18 is "0" when there is no other information, which keeps the message well
            // formed.
            fpl.AppendFormat("\r\n-{0})", string.IsNullOrWhiteSpace(otherInfo) ? "0" : otherInfo);
            return fpl.ToString();
        }

        /// <summary>
        /// Any value other than the three named ones, IFR included, gives "I".
        /// </summary>
        private static string FlightRulesLetter(EDTOATCFlightRules rules) =>
            rules == EDTOATCFlightRules.VFR ? "V" : rules == EDTOATCFlightRules.IFR_THEN_VFR ? "Y" : rules == EDTOATCFlightRules.VFR_THEN_IFR ? "Z" : "I";

        /// <summary>
        /// Any value not named here gives "G".
        /// </summary>
        private static string FlightTypeLetter(EDTOATCFlightType type) =>
            type == EDTOATCFlightType.Scheduled ? "S" : type == EDTOATCFlightType.NonScheduled ? "N" : type == EDTOATCFlightType.Military ? "M" : type == EDTOATCFlightType.Other ? "X" : "G";

        /// <summary>
        /// Converts to minutes, rounds, and writes hours then minutes. For example, 1.55 hours is
        /// 93 minutes, giving "0133", and 7200 seconds gives "0200". Math.Round rounds halves to
        /// even, so 92.5 becomes 92. Durations of 100 hours or more print three hour digits.
        /// </summary>
        private static string HoursMinutes(EDTOTime time)
        {
            if (time == null)
                return "0000";
            double minutes = time.Unit == TimeUnit.Hours ? time.Value * 60 : time.Unit == TimeUnit.Seconds ? time.Value / 60 : time.Value;
            int total = (int)Math.Round(minutes);
            return string.Format("{0:00}{1:00}", total / 60, total % 60);
        }

        /// <summary>Item 10a: the letters of the equipment carried (S standing for VOR, VHF and ILS), N for none.</summary>
        private static string EquipmentCode(EDTORadioAndNavigationEquipment e)
        {
            if (e == null || e.NoEquipment)
                return "N";
            var letters = new List<string>();
            // S stands for VOR, VHF and ILS, so L, O and V are added only without it. For example,
            // standard equipment with GNSS and VOR gives "SG".
            if (e.StandardEquipment) letters.Add("S");
            var flags = new (bool, string)[] { (e.GBASLandingSystem, "A"), (e.LPV, "B"), (e.LORAN, "C"), (e.DME, "D"), (e.ADF, "F"), (e.GNSS, "G"),
                (e.HFRTF, "H"), (e.INS, "I"), (e.MLS, "K"), (e.ILS && !e.StandardEquipment, "L"), (e.VOR && !e.StandardEquipment, "O"), (e.PBN, "R"),
                (e.TACAN, "T"), (e.UHF, "U"), (e.VHF && !e.StandardEquipment, "V"), (e.RVSM, "W"), (e.MNPS, "X"), (e.VHF833Spacing, "Y") };
            letters.AddRange(flags.Where(f => f.Item1).Select(f => f.Item2));
            // The data-link groups may be null. "== true" treats a missing group as not fitted.
            var acars = e.ACARSEquipment; var cpdlc = e.CPDLCEquipment; var rtf = e.RTFEquipment;
            var pairs = new (bool, string)[] { (acars?.FMCWPRACARS == true, "E1"), (acars?.DFIS == true, "E2"), (acars?.PDC == true, "E3"),
                (cpdlc?.ATNVDLMode2 == true, "J1"), (cpdlc?.FANS1AHFDL == true, "J2"), (cpdlc?.FANS1AVDLModeA == true, "J3"), (cpdlc?.FANS1AVDLMode2 == true, "J4"),
                (cpdlc?.FANS1ASATCOMINMARSAT == true, "J5"), (cpdlc?.FANS1ASATCOMMTSAT == true, "J6"), (cpdlc?.FANS1ASATCOMIRDIUM == true, "J7"),
                (rtf?.RTFSATCOMINMARSAT == true, "M1"), (rtf?.RTFSATCOMMTSAT == true, "M2"), (rtf?.RTFSATCOMIRDIUM == true, "M3") };
            letters.AddRange(pairs.Where(f => f.Item1).Select(f => f.Item2));
            // Equipment not flagged as none but with no letter set still gives "N".
            return letters.Count == 0 ? "N" : string.Concat(letters);
        }

        /// <summary>Item 10b: the SSR mode (A, C, or the Mode S letter its capabilities make) and the ADS codes, N for none.</summary>
        private static string SurveillanceCode(EDTOSSREquipment e)
        {
            if (e == null || e.NoEquipment)
                return "N";
            var code = new StringBuilder();
            if (e.ModeA) code.Append("A");
            if (e.ModeAC) code.Append("C");
            var s = e.ModeS;
            // The Mode S letter is picked by priority: ADS-B with enhanced surveillance gives L,
            // then E, H, S, I, P, with X when no capability is set.
            if (s != null && s.ModeSCapable)
                code.Append(s.ExtendedSquitterADSB && s.EnhancedSurveillance ? "L" : s.ExtendedSquitterADSB ? "E" : s.EnhancedSurveillance ? "H"
                    : s.AircraftIdentification && s.PressureAltitude ? "S" : s.AircraftIdentification ? "I" : s.PressureAltitude ? "P" : "X");
            var ads = e.ADSCapabilities;
            // The ADS letters follow in this fixed order, e.g. "SB1" for Mode S with ADS-B 1090
            // out.
            if (ads != null)
                foreach (var (set, letters) in new[] { (ads.ADSB1090Out, "B1"), (ads.ADSB1090InOut, "B2"), (ads.ADSBUATOut, "U1"), (ads.ADSBUATInOut, "U2"),
                    (ads.ADSVDLMode4Out, "V1"), (ads.ADSVDLMode4OutIn, "V2"), (ads.ADSCFANS1A, "D1"), (ads.ADSCATN, "G1") })
                    if (set) code.Append(letters);
            // An empty result, such as Mode S not capable and no ADS, gives "N".
            return code.Length == 0 ? "N" : code.ToString();
        }
    }
}
