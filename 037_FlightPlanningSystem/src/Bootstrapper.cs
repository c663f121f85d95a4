using System.Windows;
using FlightPlanningSystem.ViewModel;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Builds the shell at start-up: the module registrations, then the main window on its view model.
    /// </summary>
    public partial class Bootstrapper
    {
        public Bootstrapper()
        {
            RegisterModuleSpecifications();
            MainWindow = new MainWindow { DataContext = new MainViewModel() };
        }

        public Window MainWindow { get; }

        static partial void RegisterWaitingModuleSpecifications()
        {
            Register<SelnoTix.FlightPlanning.FlightPlanningModuleSpecification>();
            Register<SelnoTix.FlightPlanning.DraftFlightModuleSpecification>();
            Register<SelnoTix.Applications.ICAOFlightPlanningLite.ICAOFplLiteModuleSpecification>();
            Register<SelnoTix.EtopsAreaManager.EtopsAreaModuleSpecification>();
        }
    }
}
