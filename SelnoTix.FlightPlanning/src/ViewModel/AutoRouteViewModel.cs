using GalaSoft.MvvmLight.Command;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.UIInfrastructure.ViewModels;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The custom auto route window of one route leg: the points and FIRs the generated route
    /// must pass or avoid, and the command that fetches the leg's routes again with them.
    /// </summary>
    public class AutoRouteViewModel : ASViewModelBase
    {
        public AutoRouteViewModel(SpecificRouteTypeModel parent, CFlightDataController flightDataController)
        {
            Parent = parent;
            FlightDataController = flightDataController;
            GenerateCommand = new RelayCommand(() => Parent.FetchRoutesCommand.Execute(null), () => Parent.FetchRoutesCommand?.CanExecute(null) == true);
        }

        public SpecificRouteTypeModel Parent { get; }

        public CFlightDataController FlightDataController { get; }

        public string ViaPoints
        {
            get { return Parent.AutoRouteViaPoints; }
            set { Parent.AutoRouteViaPoints = value; RaisePropertyChanged(() => ViaPoints); }
        }

        public string NotViaPoints
        {
            get { return Parent.AutoRouteNotViaPoints; }
            set { Parent.AutoRouteNotViaPoints = value; RaisePropertyChanged(() => NotViaPoints); }
        }

        public string NotViaFIR
        {
            get { return Parent.AutoRouteNotViaFIR; }
            set { Parent.AutoRouteNotViaFIR = value; RaisePropertyChanged(() => NotViaFIR); }
        }

        public RelayCommand GenerateCommand { get; }
    }
}
