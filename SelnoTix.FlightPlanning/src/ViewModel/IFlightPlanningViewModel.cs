namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// This is the view model behind the Flight Planning
    /// </summary>
    public interface IFlightPlanningViewModel
    {
        /// <summary>
        /// Notifications the view model must handle after the flight specification or the flight
        /// log change.
        /// </summary>
        void OnFlightSpecChanged();
        void OnFlightLogChanged();

        /// <summary>
        /// State shared with the planning guide, which can both read and set it.
        /// </summary>
        FlightPlanningGuideViewModelState State { get; set; }
    }
    
}
