using System;
using System.Text.RegularExpressions;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASFlight.Mediator.Validation
{
    /// <summary>What the NM validation of a flight's route is given: the ATC route to file and the NM service's flight log.</summary>
    public class MNMFlightValidationManager
    {
        private static readonly MNMFlightValidationManager s_Instance = new MNMFlightValidationManager();

        public static MNMFlightValidationManager Instance() => s_Instance;

        /// <summary>The ATC route the flight files for the route.</summary>
        public string GetATCRoute(EFlightSpecification flightSpec, EFlightRoute route, bool useSpecifiedATCRoutingForFiling)
        {
            return flightSpec == null ? string.Empty : flightSpec.GetATCRoute(route, useSpecifiedATCRoutingForFiling);
        }

        /// <summary>The calculated flight (its flight log) validated by the Network Manager.</summary>
        public EFlightValidationResult ValidateFlight(EFlightLog flightLog)
        {
            return MNMDTOFlightValidationManager.Instance.ValidateFlight(DTOFlightLogConverter.ToDTOFlightLog(flightLog.Parrent as EFlightSpecification, flightLog));
        }

        /// <summary>
        /// The NM service's flight log of one route of the flight, at the level, with the item-18 text
        /// ("KEY/text KEY/text ...") as its other information.
        /// </summary>
        public EDTOFlightLog GetDTOFlightLog(EFlightSpecification flightSpec, int flightLevel, IAirport departureAirport, IAirport destinationAirport, DateTime departureTime,
            string atcRoute, string item18, ASLength distance, ASTime time, IEFlightRules flightRules)
        {
            var aircraft = flightSpec.Aircraft as SelnoTix.Domain.Aircraft.EAircraft;
            var dto = new SelnoTix.Foundation.BeldeZa.Helpers.FlightPlanValidationAndRouteAssistanceServiceReferenceHelper().CreateEDTOFlightLog(
                flightSpec.User, flightSpec.Aircraft, flightRules ?? flightSpec.FlightRules, flightSpec.ATCTypeOfFlight, aircraft == null ? 0 : aircraft.GetCruiseSpeed(flightLevel),
                departureAirport, destinationAirport, departureTime, flightLevel, atcRoute,
                (int)(distance?.In<SelnoTix.Utility.ASUnits.Length.NauticalMile>() ?? 0), time?.In<SelnoTix.Utility.ASUnits.Time.Minute>() ?? 0);
            if (!string.IsNullOrWhiteSpace(item18) && dto.FlightSpecification?.ATCData != null)
            {
                var fields = new EDTOATCOtherItemFieldCollection();
                foreach (Match m in Regex.Matches(item18.Trim(), @"([A-Z0-9]+)/(.*?)(?=\s+[A-Z0-9]+/|$)"))
                {
                    fields.Add(new EDTOATCOtherItemField { Key = m.Groups[1].Value, Text = m.Groups[2].Value.Trim() });
                }
                dto.FlightSpecification.ATCData.ATCOtherItemFieldList = new EDTOATCOtherItemFieldList { ATCOtherItemFields = fields };
            }
            return dto;
        }
    }
}
