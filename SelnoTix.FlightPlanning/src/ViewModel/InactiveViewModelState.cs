using SelnoTix.FlightPlanningViewBaseClasses.Enums;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The state while another guide item is selected: spec and log changes are only noted, and
    /// handed to the view model when its own item is selected again.
    /// </summary>
    public class InactiveViewModelState : FlightPlanningGuideViewModelState
    {
        private readonly GuideItemTypes type;
        private bool flightSpecChanged;
        private bool flightLogChanged;

        public InactiveViewModelState(IFlightPlanningViewModel viewModel, GuideItemTypes type) : base(viewModel)
        {
            this.type = type;
        }

        public override void HanldeSelectGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            if (selectedGuideType != this.type)
            {
                return;
            }
            this.viewModel.State = new ActiveViewModelState(this.viewModel, this.type);
            if (flightSpecChanged) this.viewModel.OnFlightSpecChanged();
            if (flightLogChanged) this.viewModel.OnFlightLogChanged();
        }

        public override void RequestFlightSpecChangedUpdate()
        {
            flightSpecChanged = true;
        }

        public override void RequestFlightLogChangedUpdate()
        {
            flightLogChanged = true;
        }
    }
}
