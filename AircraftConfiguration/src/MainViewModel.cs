/*
 * Top-level view model of the module: it hands the view-model collection to its base class and,
 * when asked for the first view, makes the aircraft configuration view model current. Build-up and
 * tear-down do nothing.
 */
using AircraftConfiguration.ViewModels;
using MvvmFoundation;
using MvvmFoundation.ModuleIntegration;

namespace AircraftConfiguration
{
    class MainViewModel : AbstractMainViewModel
    {
        public MainViewModel(ViewModelCollection viewModels)
            : base(viewModels)
        {
        }

        #region IViewModel implementation

        public override void BuildUpViewModel()
        {
        }

        public override void SetInitialViewModel()
        {
            CurrentViewModel = (IViewModel)ViewModels.GetViewModel(typeof(AircraftConfigurationViewModel));
        }

        public override void TearDownViewModel()
        {
        }

        #endregion

    }
}
