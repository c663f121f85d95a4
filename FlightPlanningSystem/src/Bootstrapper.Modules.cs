using Infrastructure;
using SelnoTix.UIInfrastructure.Interfaces;
using Unity;

namespace FlightPlanningSystem
{
    /// <summary>
    /// Registers the modules the shell offers: each module specification under its name in
    /// Infrastructure.ModuleContainer, where the main view model finds them (ribbon launch items,
    /// application events, the "FlightList" start module, the airport information child window).
    /// </summary>
    public partial class Bootstrapper
    {
        public static void RegisterModuleSpecifications()
        {
            Register<SelnoTix.AcuKwikViewer.AcuKwikViewerModuleSpecification>();
            Register<SelnoTix.DataEditor.DataEditorModuleSpecification>();
            Register<AircraftConfiguration.AircraftConfigurationModuleSpecification>();
            Register<AircraftEditor.AircraftEditorModuleSpecification>();
            Register<FlightAgenda.FlightAgendaModuleSpecification>();
            Register<WPFModule.AirportInformation.AirportInformationModuleSpecification>(WPFModule.AirportInformation.Resources.LocalizedText.ModuleName);
            RegisterWaitingModuleSpecifications();
        }

        /// <summary>One instance a specification (the shell reads their launch definitions and events), named after its type.</summary>
        private static void Register<T>(string name = null) where T : IModuleSpecification, new()
        {
            ModuleContainer.Modules.RegisterInstance<IModuleSpecification>(name ?? typeof(T).Name, new T());
        }

        static partial void RegisterWaitingModuleSpecifications();
    }
}
