using System.Windows;
using FlightPlanningSystem.ViewModel;
using SelnoTix.UIInfrastructure.Interfaces;
using Unity;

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
            // MainViewModel.EditFlight builds FlightPlanningModule from the shell's services, the flight as its
            // constructorArgument: the module's specification is the registered one.
            Infrastructure.ServiceLocator.Services.RegisterInstance(Infrastructure.ModuleContainer.Modules.Resolve<IModuleSpecification>(nameof(SelnoTix.FlightPlanning.FlightPlanningModuleSpecification)));
            Register<SelnoTix.FlightPlanning.DraftFlightModuleSpecification>();
            Register<SelnoTix.Applications.ICAOFlightPlanningLite.ICAOFplLiteModuleSpecification>();
            Register<SelnoTix.EtopsAreaManager.EtopsAreaModuleSpecification>();
        }
    }
}
