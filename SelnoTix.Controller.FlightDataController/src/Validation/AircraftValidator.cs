/*
 * Checks that a flight specification has an aircraft fit for calculation and reports the first
 * problem as an aircraft error. ValidateAircraft checks in a fixed order: spec, aircraft, aircraft
 * type, climb, cruise and descent profiles, then maximum takeoff mass. It returns at the first
 * failure, so later problems show only once earlier ones are fixed. The weight-limit helpers turn
 * a cruise profile's limits into per-point records and compare the maximum takeoff mass with the
 * highest of them in whole pounds.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits;
using System.Linq;

namespace SelnoTix.Controller.FlightDataController.Validation {
    public partial class AircraftValidator {
        public static FlightCalculationValidationResult ValidateAircraft(EFlightSpecification flightSpec) {
            if (flightSpec == null) {
                return FlightCalculationValidationResult.GetErrorResult("Missing Flight specification", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            var aircraft = GetAircraft(flightSpec);

            var result = ValidateFlightSpecAircraft(aircraft);
            if (result.HasErrors) {
                return FlightCalculationValidationResult.GetErrorResult(result.ErrorMessage, ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            // The type counts as missing both when it is null and when it is not an EAircraftType,
            // since the cast then yields null.
            var aircraftType = GetAircraftType(aircraft);
            // The aircraft is non-null here because the previous check returned on null.
            result = ValidateAircraftType(aircraftType, aircraft.Name);
            if (result.HasErrors) {
                return FlightCalculationValidationResult.GetErrorResult(result.ErrorMessage, ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            // An empty profile list fails the same way as a null one.
            if (aircraftType.ClimbProfileList == null || !aircraftType.ClimbProfileList.Any()) {
                return FlightCalculationValidationResult.GetErrorResult(aircraft.Name + " (Missing climb profiles)", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            if (aircraftType.CruiseProfileList == null || !aircraftType.CruiseProfileList.Any()) {
                return FlightCalculationValidationResult.GetErrorResult(aircraft.Name + " (Missing cruise profiles)", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            if (aircraftType.DescendProfileList == null || !aircraftType.DescendProfileList.Any()) {
                return FlightCalculationValidationResult.GetErrorResult(aircraft.Name + " (Missing descent profiles)", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            if (aircraftType.MaxTakeOffMass == null) {
                return FlightCalculationValidationResult.GetErrorResult(aircraft.Name + " (Max takeoff mass for the aircraft is missing)", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            // Zero is rejected as well as negative values.
            if (aircraftType.MaxTakeOffMass.BaseValue <= 0) {
                return FlightCalculationValidationResult.GetErrorResult(aircraft.Name + " (Max takeoff mass for the aircraft must be larger than 0)", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }

            return FlightCalculationValidationResult.GetValidResult();
        }

        private static FlightCalculationValidationResult ValidateAircraftType(IEAircraftType aircraftType, string aircraftName) {
            if (aircraftType == null) {
                return FlightCalculationValidationResult.GetErrorResult(aircraftName + " (Missing aircraft type)", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }
            return FlightCalculationValidationResult.GetValidResult();
        }

        private static FlightCalculationValidationResult ValidateFlightSpecAircraft(IEAircraft aircraft) {
            if (aircraft == null) {
                return FlightCalculationValidationResult.GetErrorResult("Missing aircraft", ValidationErrorType.Aircraft, SeverityLevel.ERROR);
            }
            return FlightCalculationValidationResult.GetValidResult();
        }

        private static IEAircraft GetAircraft(EFlightSpecification flightSpec) {

            return flightSpec.Aircraft;
        }

        private static EAircraftType GetAircraftType(IEAircraft aircraft) {
            return aircraft.Type as EAircraftType;
        }

        private static bool IsMaxTakeoffMassLargerThanHighestWeightLimit(ASMass maxTakeOffMass, IEnumerable<WeightLimitData> weightLimitDataList) {
            // Both sides are rounded to whole pounds, halves away from zero, before comparing: a
            // mass of 174999.5 lb rounds to 175000, and a top limit of 175000.4 lb also rounds to
            // 175000, so the mass is not larger. The list must not be empty, since First throws
            // then.
            return Math.Round(maxTakeOffMass.InPounds(), 0, MidpointRounding.AwayFromZero) > Math.Round(weightLimitDataList.OrderByDescending(w => w.WeightLimitation).First().WeightLimitation.InPounds(), 0, MidpointRounding.AwayFromZero);
        }

        private static List<WeightLimitData> GetWeightLimitDataList(IEAircraftCruiseProfile cruiseProfile) {
            var weightLimitDataList = new List<WeightLimitData>();
            // WeightLimits must be an EWeightLimitationList; each ISA point gives one record with
            // its flight level, temperature deviation and the limit looked up for that point.
            foreach (var isa in (cruiseProfile.WeightLimits as EWeightLimitationList).ISAPointSet) {
                weightLimitDataList.Add(new WeightLimitData() { Flightlevel = isa.FlightLevel.Level, IsaDeviation = isa.TemperatureDeriviation, WeightLimitation = cruiseProfile.WeightLimits.GetWeightLimit(isa)});
            }
            return weightLimitDataList;
        }
    }

    /// <summary>
    /// One weight limit of a cruise profile at a given flight level and ISA deviation.
    /// </summary>
    internal class WeightLimitData {
        /// <summary>
        /// As int, e.g +0
        /// </summary>
        public int IsaDeviation { get; set; }
        /// <summary>
        /// As int, e.g. 250
        /// </summary>
        public int Flightlevel { get; set; }

        public ASMass WeightLimitation { get; set; }
    }
}
