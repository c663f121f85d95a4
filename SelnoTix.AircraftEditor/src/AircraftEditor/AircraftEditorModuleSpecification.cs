/*
 * Answers the "EditAircraft" application event. The handler loads the named aircraft and the
 * user's available aircraft, then wraps them with the caller's refresh callback into the editor's
 * own request. It then builds the editor module and asks the application to open it.
 */
using System.Collections.Generic;
using SelnoTix.AircraftEditor;
using SelnoTix.UIInfrastructure.Interfaces;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses; 
using MvvmFoundation.ModuleIntegration.InterModuleCommunicationHandling;

namespace AircraftEditor
{
    public class AircraftEditorModuleSpecification : UserDependentModuleSpecificationBase
    {
        public override IModule CreateModule(IUser user)
        {   
            return new AircraftEditorModule(this, user);
        }

        public override bool CanExecute => true;

        /// <summary>
        /// A new list is built on every read, and its only entry routes the event to
        /// HandleEditAircraft.
        /// </summary>
        public override IEnumerable<IApplicationEventRegistration> ApplicationEventRegistrations => new List<IApplicationEventRegistration>
        {
            new ApplicationEventRegistration
            {
                Handler = HandleEditAircraft,
                Identifier = "EditAircraft"
            },
        };

        private void HandleEditAircraft(object sender, IApplicationEvent eventArgs)
        {
            var data = eventArgs.Data;
            var request = data as EditAircraftRequest;
            // Stays null when the event data is not an edit request, so the module opens without
            // aircraft content.
            AircraftEditor.ViewModel.EditAircraftRequest constructorArgument = null;
            if (request != null)
            {
                var aircraftData = DataManager.LoadAircraftData(request.User, request.AircraftName, request.AircraftTailNumber);
                var availableAircaft = DataManager.LoadAvailableAircraft(request.User);
                var refreshAction = request.RefreshContent;
                constructorArgument = new AircraftEditor.ViewModel.EditAircraftRequest(aircraftData, refreshAction, availableAircaft);
            }
            // Constructed directly rather than through CreateModule, so the loaded aircraft data
            // reaches the module's constructor.
            var module = new AircraftEditorModule(this, constructorArgument);

            RaiseRequestApplicationAction(new OpenModuleApplicationAction
            {
                Module = module,
            });
        }

        public override ModuleLaunchDefinition LaunchDefintion => new ModuleLaunchDefinition();
    }
}
