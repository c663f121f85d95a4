using System;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits;

namespace SelnoTix.Controller.FlightDataController.Validation {
    public partial class AircraftValidator {
        /// <summary>
        /// The aircraft's max takeoff mass may not lie above the highest weight limit of the
        /// flight's cruise profile (it could not cruise that heavy). Without a cruise profile or
        /// weight limits there is nothing to check.
        /// </summary>
        public static FlightCalculationValidationResult ValidateAircraftMaxTakeoffMassAndCruiseWeightLimit(EFlightSpecification flightSpec, SeverityLevel severityLevel) {
            var aircraft = GetAircraft(flightSpec);
            var aircraftType = aircraft == null ? null : GetAircraftType(aircraft);
            var cruiseProfile = flightSpec.AircraftState?.CurrentCruiseProfile;
            if (aircraftType?.MaxTakeOffMass == null || cruiseProfile == null) {
                return FlightCalculationValidationResult.GetValidResult();
            }

            var weightLimitDataList = GetWeightLimitDataList(cruiseProfile);
            if (weightLimitDataList.Any() && IsMaxTakeoffMassLargerThanHighestWeightLimit(aircraftType.MaxTakeOffMass, weightLimitDataList)) {
                var highest = weightLimitDataList.Max(w => w.WeightLimitation.InPounds());
                return FlightCalculationValidationResult.GetErrorResult(aircraft.Name + " (Max takeoff mass " + Math.Round(aircraftType.MaxTakeOffMass.InPounds()) + " lbs is above the highest cruise weight limit "
                    + Math.Round(highest) + " lbs)", ValidationErrorType.Aircraft, severityLevel);
            }
            return FlightCalculationValidationResult.GetValidResult();
        }
    }
}
