namespace SelnoTix.FlightPlanning.Enums
{
    /// <summary>
    /// Describes the reason why ASFlight cannot dispatch flightplan to AFM enterprise.
    /// </summary>
    public enum ECanDispatchStatus
    {
		/// <summary>
		/// Dispatch status hasn't been calculated, so it's not know if we can dispatch (FlightPlanningViewModel.NotSet)
		/// </summary>
		NotSet,

		/// <summary>
		/// Offline working mode mode active (FlightPlanningViewModel.IsOfflineMode)
		/// </summary>
		IsOfflineMode,

		/// <summary>
		/// Flight doesn't have a valid aircraft type (Flight.FlightData.AircraftConfigurationInfo)
		/// </summary>
		AircraftNotConfigured,

		/// <summary>
		/// No useable flightlog (FlightPlan.FlightLog)
		/// </summary>
		NoFlightlog,

		/// <summary>
		/// Flight is not valid; see model errors for details (Flight.IsValid)
		/// </summary>
		FlightIsInvalid,

		/// <summary>
		/// Specification is not valid; see properties errors for details (FlightPlan.FlightSpecification.IsValid)
		/// </summary>
		FlightSpecificationIsInvalid,

		/// <summary>
		/// Flight is a reclearance flight (Flight.ReclearenceReason)
		/// </summary>
		IsReclearanceFlight,

		/// <summary>
		/// Awaiting flight calculation (FlightLog.ERAType)
		/// </summary>
		IsAwaitingFlightCalculation,

		/// <summary>
		/// Awaiting route network calculation (TripPackage.ERAPackage.Routes.Horizontal.RouteNetworkNodes.PDPMora)
		/// </summary>
		IsAwaitingGridMoraCalculation,

		/// <summary>
		/// Awaiting SEO calculation (ERAPackage.PDPPoints)
		/// </summary>
		IsAwaitingPDPPointCalculation,

		/// <summary>
		/// Required takeoff mass cannot be reached at energy efficient power (FlightLog.MinimumRequiredTOMassReached)
		/// </summary>
		MinimumRequiredFuelNotMet,

		/// <summary>
		/// Center of gravity is outside the adopted envelope (FlightLog.CGStatus)
		/// </summary>
		CenterOfGravityIsOutsideEnvelope,

		/// <summary>
		/// Horizontal route of the trip package is empty (TripPackage.ERAPackage.Routes.Horizontal)
		/// </summary>
		FlightRouteNotSet,

		/// <summary>
		/// Pilot is not set (Flight.Crew.Captain.PilotNumber)
		/// </summary>
		PilotNotSet,

		/// <summary>
		/// Flight number is not set (Flight.FlightNumber)
		/// </summary>
		FLTNumberNotSet,

		/// <summary>
		/// ATC type of flight is not set (Flight.ATCLodgingRequest.TypeOfFlight)
		/// </summary>
		ATCTypeOfFlightNotSet,

		/// <summary>
		/// runway analysis have warnings (FlightPlanningViewModel.TakeOffFieldAnalysis, FlightPlanningViewModel.LandingFieldAnalysis)
		/// </summary>
		RunwayAnalysisWarning,

		/// <summary>
		/// ERAnalysis has warnings (FlightDataController_v_0_1.Validators.AssemblyValidator.CheckERAnalysisConstraints)
		/// </summary>
		EnrouteTerrainAnalysisWarning,

		/// <summary>
		/// Mel item 7 has warning
		/// </summary>
		MelWarning,

		/// <summary>
		/// Required additional fuel in the interval (FuelLog.MinimumTripReqLbandUnits)
		/// </summary>
		RequiredAdditionalFuelWarning,

		/// <summary>
		/// Outside air temperature is not within boundaries
		/// </summary>
		OutsideAirTemperatureWarning,

		/// <summary>
		/// Destination route distance [nm] is not in limit
		/// </summary>
		DestinationRouteDistanceInvalid,

		/// <summary>
		/// TO-PDP point is not set
		/// </summary>
		PDPPointNotSet,

		/// <summary>
		/// PDP route is empty
		/// </summary>
		PDPRouteNotSet,

		/// <summary>
		/// PDP fuel package is not set
		/// </summary>
		PDPFuelPackageNotSet,

		/// <summary>
		/// PDP time package is not set
		/// </summary>
		PDPTimePackageNotSet,

        /// <summary>
        /// There is a problem with grid mora
        /// </summary>
        GridMoraWarning,

        /// <summary>
        /// Flight is a copy whose unique values have not been changed
        /// </summary>
        CopyOfFlightWithNoneChangedUniqueValues,

        /// <summary>
        /// There is a problem with the signature
        /// </summary>
        SignatureWarning,

        /// <summary>
        /// Flight log has no trip package
        /// </summary>
        TripPackageIsMissingFromFlightLog,

        /// <summary>
        /// Trip package has no fuel package
        /// </summary>
        FuelPackageIsMissingFromTripPackage,

        /// <summary>
        /// ATC item 18 is not valid
        /// </summary>
        ATCItem18NotValid
    }
}
