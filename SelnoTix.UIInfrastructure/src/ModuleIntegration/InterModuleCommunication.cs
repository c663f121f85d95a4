using System;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using SelnoTix.UIInfrastructure.Interfaces;

namespace MvvmFoundation.ModuleIntegration.InterModuleCommunicationHandling
{
    /// <summary>
    /// Asks for the aircraft editor on an aircraft (data of the "EditAircraft" application event).
    /// </summary>
    public class EditAircraftRequest
    {
        public IUser User { get; set; }

        public string AircraftName { get; set; }

        public string AircraftTailNumber { get; set; }

        /// <summary>
        /// Run after the editor saved the aircraft, to reload the requesting module's data.
        /// </summary>
        public Action RefreshContent { get; set; }
    }

    public interface IInterModuleCommunicationHandler
    {
        void RaiseEditAircraftEvent(IUser user, string aircraftName, string tailNumber);
    }

    /// <summary>
    /// Sends a module's requests to other modules as application events through the shell.
    /// </summary>
    public class InterModuleCommunicationHandler : IInterModuleCommunicationHandler
    {
        private readonly IModule m_Module;

        public InterModuleCommunicationHandler(IModule module)
        {
            m_Module = module;
        }

        public void RaiseEditAircraftEvent(IUser user, string aircraftName, string tailNumber)
        {
            m_Module.RaiseApplicationEvent(new ApplicationEvent
            {
                EventIdentifier = "EditAircraft",
                Data = new EditAircraftRequest { User = user, AircraftName = aircraftName, AircraftTailNumber = tailNumber }
            });
        }
    }
}
