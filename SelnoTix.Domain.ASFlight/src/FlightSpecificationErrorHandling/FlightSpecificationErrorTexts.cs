/*
 * Holds the fixed English messages that go with each step of building a flight specification, one
 * read-only static property per message. Every property is expression-bodied and returns a string
 * literal, so there is no state, no culture lookup and nothing to set up before reading. Most
 * texts name a step and begin with "Error". ErrorUnableToFindAircraftForUser is the only one with
 * format placeholders. The last three are outcome texts rather than step names. Members run in
 * ordinal name order: uppercase sorts before lowercase, so ErrorFMSProviders comes before
 * ErrorFiguringOutIfUploadIsPossible. A new text is placed by that same rule.
 */
namespace SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling
{
    /// <summary>
    /// Texts of the FlightSpecificationErrorCode steps, set on the error result together with the
    /// code before each step of building a flight specification runs.
    /// </summary>
    public static class FlightSpecificationErrorTexts
    {
        /// <summary>
        /// Each text is a sentence-case phrase with no trailing period, so callers can append
        /// details or wrap it without doubled punctuation.
        /// </summary>
        public static string ErrorBuildingNextLegSpecification => "Error building next leg specification";
        /// <summary>
        /// The four flight-level texts differ only in the target: alternate 1, alternate 2,
        /// destination or take-off alternate. The same four targets recur in the cheapest-route and
        /// runway-update groups, so a new target needs a text in each group.
        /// </summary>
        public static string ErrorCalculatingFlightLevelForCheapestRouteToAlternate1 => "Error calculating flight level for cheapest route to alternate 1";
        public static string ErrorCalculatingFlightLevelForCheapestRouteToAlternate2 => "Error calculating flight level for cheapest route to alternate 2";
        public static string ErrorCalculatingFlightLevelForCheapestRouteToDestination => "Error calculating flight level for cheapest route to destination";
        public static string ErrorCalculatingFlightLevelForCheapestRouteToTakeOffAlternate => "Error calculating flight level for cheapest route to take off alternate";
        /// <summary>
        /// The only "continue" step text. It names the part of preparation that follows the earlier
        /// initialization and setting steps.
        /// </summary>
        public static string ErrorContinueToPrepareToCalculate => "Error continue to prepare to calculate";
        public static string ErrorFMSProviders => "Error FMS providers";
        public static string ErrorFiguringOutIfUploadIsPossible => "Error figuring out if upload is possible";
        /// <summary>
        /// The cheapest-route search texts come as one per target, matching the flight-level texts
        /// above. That lets a failure report which leg's route search stopped the build.
        /// </summary>
        public static string ErrorFindingCheapestRouteToAlternate1 => "Error finding cheapest route to alternate 1";
        public static string ErrorFindingCheapestRouteToAlternate2 => "Error finding cheapest route to alternate 2";
        public static string ErrorFindingCheapestRouteToDestination => "Error finding cheapest route to destination";
        public static string ErrorFindingCheapestRouteToTakeOffAlternate => "Error finding cheapest route to take off alternate";
        /// <summary>
        /// Refers to the step that finds routes that are not valid. It is kept apart from the
        /// cheapest-route texts, which cover searching rather than filtering.
        /// </summary>
        public static string ErrorFindingNonValidRoutes => "Error finding non valid routes";
        /// <summary>
        /// The "Error initializing ..." block covers the inputs loaded before calculation:
        /// aircraft, airports, crew, pax, fuel, runways, ETOPS circles and the mass limits. It uses
        /// the same wording pattern so that the step name alone identifies the input.
        /// </summary>
        public static string ErrorInitializingAircraft => "Error initializing aircraft";
        public static string ErrorInitializingAircraftMassLimits => "Error initializing aircraft mass limits";
        public static string ErrorInitializingAirports => "Error initializing airports";
        public static string ErrorInitializingAndSettingAircraftConfiguration => "Error initializing and setting aircraft configuration";
        public static string ErrorInitializingCargoLuggage => "Error initializing cargo luggage";
        public static string ErrorInitializingCrew => "Error initializing crew";
        public static string ErrorInitializingETOPSCircles => "Error initializing ETOPS circles";
        public static string ErrorInitializingFlightRules => "Error initializing flight rules";
        public static string ErrorInitializingFuelAndFuelPolicy => "Error initializing fuel and fuel policy";
        /// <summary>
        /// Landing mass limits have one text per source: CB uploaded, runway analysis, structural
        /// and user specified. Keep them aligned with the take-off set below when a source is
        /// added.
        /// </summary>
        public static string ErrorInitializingLandingMassLimitCBUploaded => "Error initializing landing mass limit CB uploaded";
        public static string ErrorInitializingLandingMassLimitRunwayAnalysis => "Error initializing landing mass limit runway analysis";
        public static string ErrorInitializingLandingMassLimitStructural => "Error initializing landing mass limit structural";
        public static string ErrorInitializingLandingMassLimitUserSpecified => "Error initializing landing mass limit user specified";
        public static string ErrorInitializingPax => "Error initializing pax";
        public static string ErrorInitializingReclearanceInFlight => "Error initializing reclearance in flight";
        public static string ErrorInitializingRunways => "Error initializing runways";
        /// <summary>
        /// Take-off mass limits use the same four sources as landing, plus driftdown analysis,
        /// which only the take-off side has.
        /// </summary>
        public static string ErrorInitializingTakeOffMassLimitCBUploaded => "Error initializing take off mass limit CB uploaded";
        public static string ErrorInitializingTakeOffMassLimitDriftdownAnalysis => "Error initializing take off mass limit driftdown analysis";
        public static string ErrorInitializingTakeOffMassLimitRunwayAnalysis => "Error initializing take off mass limit runway analysis";
        public static string ErrorInitializingTakeOffMassLimitStructural => "Error initializing take off mass limit structural";
        public static string ErrorInitializingTakeOffMassLimitUserSpecified => "Error initializing take off mass limit user specified";
        public static string ErrorInitializingUserspecifiedDOM => "Error initializing userspecified DOM";
        /// <summary>
        /// The two parsing texts cover the aircraft's fuel burn and speed deviations, read as
        /// values rather than loaded as entities.
        /// </summary>
        public static string ErrorParsingAircraftFuelBurnDeviation => "Error parsing aircraft fuel burn deviation";
        public static string ErrorParsingAircraftSpeedDeviation => "Error parsing aircraft speed deviation";
        public static string ErrorPrecalculateFlight => "Error precalculate flight";
        /// <summary>
        /// FLTDOF and FLTSTD are used as written, as field names. Each has its own reading text,
        /// separate from ErrorSettingSTD further down.
        /// </summary>
        public static string ErrorReadingFLTDOF => "Error reading FLTDOF";
        public static string ErrorReadingFLTSTD => "Error reading FLTSTD";
        /// <summary>
        /// The "Error setting ..." block is the largest group and covers values assigned onto the
        /// specification, from ATC route and callsign through fuel parts, taxi times and upload
        /// reason.
        /// </summary>
        public static string ErrorSettingATCRoute => "Error setting ATC route";
        public static string ErrorSettingATCTypeOfFlight => "Error setting ATC type of flight";
        public static string ErrorSettingAdequateAirports => "Error setting adequate airports";
        public static string ErrorSettingAircraftCruiseProfile => "Error setting aircraft cruise profile";
        public static string ErrorSettingAlternateFuel => "Error setting alternate fuel";
        public static string ErrorSettingApplicationVersion => "Error setting application version";
        public static string ErrorSettingApproach => "Error setting approach";
        public static string ErrorSettingApproachFuel => "Error setting approach fuel";
        public static string ErrorSettingAutoManualStatus => "Error setting auto manual status";
        public static string ErrorSettingAvoidCountry => "Error setting avoid country";
        public static string ErrorSettingAvoidFIR => "Error setting avoid FIR";
        public static string ErrorSettingCommercialFlightNumber => "Error setting commercial flight number";
        public static string ErrorSettingContingencyFuel => "Error setting contingency fuel";
        public static string ErrorSettingDispatcher => "Error setting dispatcher";
        public static string ErrorSettingDriftdownAirports => "Error setting driftdown airports";
        public static string ErrorSettingERAData => "Error setting ERA data";
        public static string ErrorSettingFlightLevel => "Error setting flight level";
        public static string ErrorSettingFlightLevelLimit => "Error setting flight level limit";
        public static string ErrorSettingFlightLevelOptimization => "Error setting flight level optimization";
        public static string ErrorSettingFlightNumberAndATCCallsign => "Error setting flight number and ATC callsign";
        public static string ErrorSettingFuelParameters => "Error setting fuel parameters";
        public static string ErrorSettingLocalTime => "Error setting local time";
        public static string ErrorSettingLocalTimeForAirports => "Error setting local time for airports";
        public static string ErrorSettingMELRestrictions => "Error setting MEL restrictions";
        public static string ErrorSettingMaxLandingMass => "Error setting max landing mass";
        public static string ErrorSettingMaxTakeOffMass => "Error setting max take off mass";
        public static string ErrorSettingPDPPlanning => "Error setting PDP planning";
        public static string ErrorSettingPassthroughValuesFromCustomer => "Error setting passthrough values from customer";
        public static string ErrorSettingRCFAirports => "Error setting RCF airports";
        public static string ErrorSettingRoute => "Error setting route";
        public static string ErrorSettingRouteFlightLevel => "Error setting route flight level";
        public static string ErrorSettingSID => "Error setting SID";
        public static string ErrorSettingSTAR => "Error setting STAR";
        public static string ErrorSettingSTD => "Error setting STD";
        public static string ErrorSettingScheduleGuid => "Error setting schedule guid";
        public static string ErrorSettingScheduleInteger => "Error setting schedule integer";
        public static string ErrorSettingSingleEngineOpsData => "Error setting single engine ops data";
        public static string ErrorSettingStandardAlternateATCRoutes => "Error setting standard alternate ATC routes";
        public static string ErrorSettingStandardRouteToDestination => "Error setting standard route to destination";
        /// <summary>
        /// This names the step that writes the take-off weight into the ATC remarks. That is
        /// separate from InvalidATCItem18Field, which reports a bad field value rather than a
        /// failed step.
        /// </summary>
        public static string ErrorSettingTakeOffWeightInATCRemarks => "Error setting take off weight in ATC remarks";
        public static string ErrorSettingTaxiInFuel => "Error setting taxi in fuel";
        public static string ErrorSettingTaxiInTime => "Error setting taxi in time";
        public static string ErrorSettingTaxiOutFuel => "Error setting taxi out fuel";
        public static string ErrorSettingTaxiOutTime => "Error setting taxi out time";
        public static string ErrorSettingUniqueId => "Error setting unique id";
        public static string ErrorSettingUploadReason => "Error setting upload reason";
        public static string ErrorSettingUseSIDSTARInATC => "Error setting use SIDSTAR in ATC";
        /// <summary>
        /// This is the only composite format string here and the only one not starting with
        /// "Error". The aircraft goes in slot 0 and the user in slot 1: string.Format(text, "A1",
        /// "U1") gives "Unable to find aircraft A1 for user U1". Used without formatting, the
        /// braces show literally.
        /// </summary>
        public static string ErrorUnableToFindAircraftForUser => "Unable to find aircraft {0} for user {1}";
        /// <summary>
        /// The runway-update texts follow the same four targets as the route and flight-level
        /// groups. The runway update follows finding the cheapest route to that target.
        /// </summary>
        public static string ErrorUpdatingRunwaysForCheapestRouteToAlternate1 => "Error updating runways for cheapest route to alternate 1";
        public static string ErrorUpdatingRunwaysForCheapestRouteToAlternate2 => "Error updating runways for cheapest route to alternate 2";
        public static string ErrorUpdatingRunwaysForCheapestRouteToDestination => "Error updating runways for cheapest route to destination";
        public static string ErrorUpdatingRunwaysForCheapestRouteToTakeOffAlternate => "Error updating runways for cheapest route to take off alternate";
        /// <summary>
        /// The 60 minutes is fixed wording, not a placeholder, so this text cannot carry any other
        /// span.
        /// </summary>
        public static string FlightAlreadyCalculatedLast60Minutes => "Flight already calculated last 60 minutes";
        /// <summary>
        /// Item 18 is the "other information" field of the ICAO flight plan. This text reports a
        /// bad field value, not a failed build step.
        /// </summary>
        public static string InvalidATCItem18Field => "Invalid ATC item 18 field";
        /// <summary>
        /// This is a neutral text without the "Error" prefix, for a result where no step message
        /// has been assigned yet.
        /// </summary>
        public static string NotSet => "Not set";
    }
}
