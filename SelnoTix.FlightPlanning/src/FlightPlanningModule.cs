/*
 * Closing this module always asks for a warning, and the module exposes two settable route
 * commands.
 */
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.FlightPlanning
{
    public partial class FlightPlanningModule
    {
        public bool ShouldWarnUserBeforeClosing()
        {
			return true;
        }

        public RelayCommand<ViewModel.SpecificRouteTypeModel> EditRouteCommand { get; set; }
        public RelayCommand<ViewModel.SpecificRouteTypeModel> GenerateAutoRouteCommand { get; set; }
	}
}
