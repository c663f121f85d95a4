/*
 * Holds the state of a guide view model that is active for one guide item type. Selecting a
 * different type replaces the view model's State with an inactive state for the same type. Flight
 * spec and flight log change requests go straight to the view model's handlers.
 */
using SelnoTix.FlightPlanningViewBaseClasses.Enums;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public class ActiveViewModelState : FlightPlanningGuideViewModelState
    {
        private GuideItemTypes type;

        public ActiveViewModelState(IFlightPlanningViewModel viewModel, GuideItemTypes type) : base(viewModel)
        {
            this.type = type;
        }

        public override void HanldeSelectGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            if (selectedGuideType != this.type)
            {
                this.viewModel.State = new InactiveViewModelState(this.viewModel, this.type);
            }
        }

        public override void RequestFlightSpecChangedUpdate()
        {
            this.viewModel.OnFlightSpecChanged();
        }

        public override void RequestFlightLogChangedUpdate()
        {
            this.viewModel.OnFlightLogChanged();
        }
    }
}
