namespace SelnoTix.Domain.ASInterfaces.Enums
{
    /// <summary>
    /// What a flight's planning use case decides.
    /// </summary>
    public static class FlightPlanningUseCaseHelper
    {
        /// <summary>
        /// Only a flight planned anew takes the configured default of flight level optimization; a next leg
        /// and a reopened draft keep the setting they come with.
        /// </summary>
        public static bool ShouldGetFlightLevelOptimizationSetting(EFlightPlanningUseCase useCase)
        {
            return useCase == EFlightPlanningUseCase.FlightPlanningUseCase;
        }
    }
}
