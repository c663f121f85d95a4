namespace SelnoTix.Domain.ASUploadScheduleFlight.ASEmailHandler
{
	/// <summary>
	/// Kinds of error e-mail; None comes first, so it is the default value.
	/// </summary>
	public enum ASEmailTypes
	{
		None,
		UnknownError,
		NoFir,
		InvalidFMS,
		StatusManual,
		SingleEngineOpsError,
		OATLimit,
		NoValidRouteDistance,
		NoValidWaypointsDistance,
		FillingError,
		PrevRejected,
		NoPilot,
		Mel,
		NoAcft,
		NoAlt1,
		NoAlt1Route,
		NoAlt2,
		NoAlt2Route,
		NoAutoUpload,
		NoEra,
		NoPax,
		NoRoute,
		NoValidRoute,
		NoWind,
		Offload,
		Overload,
		Syntax,
		Underfuel,
		EnrouteTerrainAnalysisDecreasedTakeoffMassLimit,
		EnrouteTerrainAnalysisError
	}
}
