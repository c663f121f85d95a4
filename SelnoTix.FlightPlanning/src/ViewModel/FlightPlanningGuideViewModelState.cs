using SelnoTix.FlightPlanningViewBaseClasses.Enums;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The state of a flight planning view model towards the guide: whether its guide item is the
    /// selected one, and so whether flight spec and log changes reach the view model now.
    /// </summary>
    public abstract class FlightPlanningGuideViewModelState
    {
        protected readonly IFlightPlanningViewModel viewModel;

        protected FlightPlanningGuideViewModelState(IFlightPlanningViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public abstract void HanldeSelectGuideItemChanged(GuideItemTypes selectedGuideType);

        public abstract void RequestFlightSpecChangedUpdate();

        public abstract void RequestFlightLogChangedUpdate();
    }
}
