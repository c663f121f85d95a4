using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    /// <summary>
    /// The values and sections the adapter writes into a calculated main log: star code values
    /// (FMS route key, the account's important airport information, the overflown countries) and
    /// the route analysis and overflight cost sections ({begin code, body, end code}).
    /// </summary>
    public static class MainLogDataSectionBuilder
    {
        /// <summary>The FMS route key of the calculated flight (*FMTR).</summary>
        public static string GenerateStarCodeFMTRValue(EFlightSpecification flightSpec, EFlightLog flightLog)
        {
            return flightLog?.RouteKey ?? string.Empty;
        }

        /// <summary>
        /// *DEPINFO, *DESTINFO, *ALT1INFO, *ALT2INFO: the important information the account keeps
        /// for the flight's airports (best match for the aircraft type and tail), empty without.
        /// </summary>
        public static Dictionary<string, string> GenerateStarCodeAdditionalAirportInfoValues(EFlightSpecification flightSpec)
        {
            var values = new Dictionary<string, string>();
            if (flightSpec?.User == null)
                return values;
            var manager = MAdditionalAirportInformationManager.CreateManagerInstance(flightSpec.User);
            var airports = new[] { ("DEPINFO", flightSpec.DepartureAirport), ("DESTINFO", flightSpec.DestinationAirport), ("ALT1INFO", flightSpec.ALT1), ("ALT2INFO", flightSpec.ALT2) };
            foreach (var (code, airport) in airports)
            {
                var info = airport == null ? null : manager.GetAdditionalAirportInfoByAirportICAOCode(airport.Identifier,
                    flightSpec.Aircraft?.Type?.ICAOId, flightSpec.Aircraft?.TailNumber, AdditionalAirportInformationType.CameFromOtherAdminPrintCSV);
                values[code] = info?.ImportantInformation ?? string.Empty;
            }
            return values;
        }

        /// <summary>The countries of the route's overflight charges in route order, each once (*COUNTRY).</summary>
        public static string GenerateStarCodeCountryValue(List<ERouteOverflightCost> overflightCosts)
        {
            return overflightCosts == null ? string.Empty : string.Join(" ", overflightCosts.Select(c => c.Country).Where(c => !string.IsNullOrEmpty(c)).Distinct());
        }

        /// <summary>The route analysis: ATC route, distance (NM), time (min), fuel (kg) and total cost of the calculated route.</summary>
        public static string[] GenerateRouteAnalysisSection(EFlightLog flightLog, EFlightSpecification flightSpec)
        {
            EFlightRoute route = flightSpec?.FlightRoute;
            var lines = new List<string>();
            if (route != null)
            {
                lines.Add("ROUTE;" + (flightLog?.CalculatedATCRoute ?? route.ATCRoute));
                lines.Add("DISTANCE;" + Number(route.RouteDistance?.In<NauticalMile>()));
                lines.Add("TIME;" + Number(route.RouteTime?.In<Minute>()));
                lines.Add("FUEL;" + Number(route.RouteAircraftFuel?.In<Kilogram>()));
                lines.Add("COST;" + (route.RouteTotalCost?.ToTextAbbreviatedString(route.RouteTotalCost.Unit) ?? string.Empty));
            }
            return new[] { "@@STARTROUTEANALYSIS", string.Join("\r\n", lines), "@@ENDROUTEANALYSIS" };
        }

        /// <summary>One line "FIR;country;cost" per overflight charge of the route.</summary>
        public static string[] GenerateOverflightCostFIRSection(EFlightSpecification flightSpec)
        {
            var costs = flightSpec?.FlightRoute?.RouteOverflightCosts ?? new List<ERouteOverflightCost>();
            var lines = costs.Select(c => string.Format("{0};{1};{2}", c.FIR, c.Country, c.Cost?.ToTextAbbreviatedString(c.Cost.Unit) ?? string.Empty));
            return new[] { "@@STARTOFCFIR", string.Join("\r\n", lines), "@@ENDOFCFIR" };
        }

        private static string Number(double? value) => value.HasValue ? ((int)System.Math.Round(value.Value)).ToString(CultureInfo.InvariantCulture) : string.Empty;
    }
}
