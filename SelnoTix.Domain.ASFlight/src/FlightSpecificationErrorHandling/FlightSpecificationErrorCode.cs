/*
 * Numbers the error codes for a flight specification in ranges by subject. The hundreds cover
 * airports, aircraft, mass limits, ATC fields, flight level, callsign, configuration, fuel policy,
 * route and SID/STAR. The thousands cover crew, payload, passengers, identifiers, fuel and taxi
 * settings, route searches and upload. Gaps leave unused numbers between neighbouring groups.
 */
namespace SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling
{
    /// <summary>
    /// Every member has an explicit value, so a stored int maps back by number. Casting an int
    /// outside the listed values still yields a value of this type, just an unnamed one.
    /// </summary>
    public enum FlightSpecificationErrorCode
    {
        /// <summary>
        /// NotSet is 0, so an unassigned field of this type reads as NotSet.
        /// </summary>
        NotSet = 0,
        Unexpected = 1,

        /// <summary>
        /// Codes 90 to 96 step by three: setting STD, then reading FLTDOF and FLTSTD.
        /// </summary>
        ErrorSettingSTD = 90,
        ErrorReadingFLTDOF = 93,
        ErrorReadingFLTSTD = 96,

        /// <summary>
        /// The 100s cover airports and their FIR, flight rules, runways and, at 150, reclearance in
        /// flight.
        /// </summary>
        ErrorInitializingAirports = 100,
        MissingAirportFIR = 101,
        ErrorInitializingFlightRules = 105,
        ErrorInitializingRunways = 110,
        ErrorInitializingReclearanceInFlight = 150,
        /// <summary>
        /// 200 to 251 cover the aircraft: finding it for the user, parsing speed and fuel burn
        /// deviations, ETOPS circles, continuing preparation and FMS providers.
        /// </summary>
        ErrorInitializingAircraft = 200,
        ErrorUnableToFindAircraftForUser = 210,
        ErrorParsingAircraftSpeedDeviation = 220,
        ErrorParsingAircraftFuelBurnDeviation = 230,
        ErrorInitializingETOPSCircles = 240,
        ErrorContinueToPrepareToCalculate = 250,
        ErrorFMSProviders = 251,

        /// <summary>
        /// Take-off limits step by five from 305 to 325 by source: structural, CBUploaded, user
        /// specified, runway analysis, driftdown. Landing limits follow at 350 to 365 with the same
        /// sources except driftdown.
        /// </summary>
        ErrorInitializingAircraftMassLimits = 300,
        ErrorInitializingTakeOffMassLimitStructural = 305,
        ErrorInitializingTakeOffMassLimitCBUploaded = 310,
        ErrorInitializingTakeOffMassLimitUserSpecified = 315,
        ErrorInitializingTakeOffMassLimitRunwayAnalysis = 320,
        ErrorInitializingTakeOffMassLimitDriftdownAnalysis = 325,
        ErrorInitializingLandingMassLimitStructural = 350,
        ErrorInitializingLandingMassLimitCBUploaded = 355,
        ErrorInitializingLandingMassLimitUserSpecified = 360,
        ErrorInitializingLandingMassLimitRunwayAnalysis = 365,

        /// <summary>
        /// The 400s cover ATC item 18, FIR avoidance and ATC type of flight.
        /// </summary>
        InvalidATCItem18Field = 400,
        ErrorSettingAvoidFIR = 410,
        ErrorSettingATCTypeOfFlight = 450,

        ErrorSettingFlightLevel = 500,

        ErrorSettingFlightNumberAndATCCallsign = 600,
        ErrorSettingCommercialFlightNumber = 605,

        /// <summary>
        /// 700 to 990 cover configuration and cruise profile, fuel policy at 800, ATC route at 900,
        /// and SID, STAR, their ATC use and approach at 950 to 953. Adequate, driftdown and
        /// single-engine data follow at 975 to 990.
        /// </summary>
        ErrorInitializingAndSettingAircraftConfiguration = 700,
        ErrorSettingAircraftCruiseProfile = 710,
        ErrorInitializingFuelAndFuelPolicy = 800,
        ErrorSettingATCRoute = 900,
        ErrorSettingSID = 950,
        ErrorSettingSTAR = 951,
        ErrorSettingUseSIDSTARInATC = 952,
        ErrorSettingApproach = 953,
        ErrorSettingAdequateAirports = 975,
        ErrorSettingDriftdownAirports = 980,
        ErrorSettingSingleEngineOpsData = 990,
        /// <summary>
        /// 1000 to 1700 cover crew and DOM, cargo and payload pieces at 1100 to 1180, pax at 1200,
        /// then status, ids and schedule values up to 1600.
        /// </summary>
        ErrorInitializingCrew = 1000,
        ErrorInitializingUserspecifiedDOM = 1090,
        ErrorInitializingCargoLuggage = 1100,
        ErrorInitializingCargoWeight = 1110,
        ErrorInitializingSheduledFlightCargoLuggageWeight = 1120,
        ErrorInitializingSheduledFlightStandardPayload = 1130,
        ErrorInitializingPaxWithStandardLuggage = 1150,
        ErrorInitializingDistributedCargoLuggage = 1160,
        ErrorInitializingZeroFuelMassRecievedFromFLT = 1170,
        ErrorInitializingPayloadReceivedFromFLT = 1175,
        ErrorInitializingZeroFuelMassCalculatedFromFLT = 1180,
        ErrorInitializingPax = 1200,
        ErrorSettingAutoManualStatus = 1300,
        ErrorSettingUniqueId = 1400,
        ErrorSettingScheduleGuid = 1500,
        ErrorSettingScheduleInteger = 1600,

        /// <summary>
        /// Passthrough Values is set on customerspecific
        /// </summary>
        ErrorSettingPassthroughValuesFromCustomer = 1700,
        /// <summary>
        /// Fuel parameters are at 1800; taxi-out fuel, taxi-in fuel and contingency take 1850 to
        /// 1870, and taxi times take 1900 and 1950.
        /// </summary>
        ErrorSettingFuelParameters = 1800,
        ErrorSettingTaxiOutFuel = 1850,
        ErrorSettingTaxiInFuel = 1860,
        ErrorSettingContingencyFuel = 1870,
        ErrorSettingTaxiOutTime = 1900,
        ErrorSettingTaxiInTime = 1950,
        ErrorSettingRCFAirports = 2000,
        ErrorSettingPDPPlanning = 2100,
        ErrorSettingMaxTakeOffMass = 2200,
        ErrorSettingMaxLandingMass = 2250,
        ErrorSettingStandardRouteToDestination = 2300,
        ErrorSettingLocalTime = 2400,
        ErrorSettingApplicationVersion = 2500,
        ErrorSettingDispatcher = 2600,
        ErrorSettingTakeOffWeightInATCRemarks = 2700,
        ErrorBuildingNextLegSpecification = 2800,
        ErrorSettingFlightLevelLimit = 2900,
        ErrorSettingMELRestrictions = 2950,
        ErrorSettingApproachFuel = 3000,
        ErrorSettingAlternateFuel = 3050,
        ErrorSettingFlightLevelOptimization = 3100,
        /// <summary>
        /// Route setting is 3300, with 3301 for its flight level and 3310 and 3320 for the steps
        /// after it.
        /// </summary>
        ErrorSettingRoute = 3300,
        ErrorSettingRouteFlightLevel = 3301,
        ErrorFindingNonValidRoutes = 3310,
        ErrorPreCalculateFlight = 3320,
        /// <summary>
        /// Cheapest-route codes follow one pattern per target: the base finds the route, +10 the
        /// flight level, +20 the runway update. For example, alternate 2 gives 3600, 3610 and 3620.
        /// 3405 is the only extra code and applies to the destination alone.
        /// </summary>
        ErrorFindingCheapestRouteToDestination = 3400,
        LocalFlightMissingRouteToDestination = 3405,
        ErrorCalculatingFlightLevelForCheapestRouteToDestination = 3410,
        ErrorUpdatingRunwaysForCheapestRouteToDestination = 3420,
        ErrorFindingCheapestRouteToAlternate1 = 3500,
        ErrorCalculatingFlightLevelForCheapestRouteToAlternate1 = 3510,
        ErrorUpdatingRunwaysForCheapestRouteToAlternate1 = 3520,
        ErrorFindingCheapestRouteToAlternate2 = 3600,
        ErrorCalculatingFlightLevelForCheapestRouteToAlternate2 = 3610,
        ErrorUpdatingRunwaysForCheapestRouteToAlternate2 = 3620,
        ErrorFindingCheapestRouteToTakeOffAlternate = 3700,
        ErrorCalculatingFlightLevelForCheapestRouteToTakeOffAlternate = 3710,
        ErrorUpdatingRunwaysForCheapestRouteToTakeOffAlternate = 3720,
        ErrorFiguringOutIfUploadIsPossible = 3800,
        ErrorSettingERAData = 3900,
        ErrorSettingStandardAlternateATCRoutes = 4000,
        ErrorSettingLocalTimeForAirports = 4100,
        ErrorSettingUploadReason = 4200,
        FlightSpecificationIsInvalid = 4300,
        ErrorSettingAvoidCountry = 4400,
        FlightNotUploadedToCBOrTelrerex = 4500,
        /// <summary>
        /// 5_000 is 5000, the highest code, set apart from the 4500 block.
        /// </summary>
        ErrorPerformingEnrouteTerrainAnalysis = 5_000
    }
}
