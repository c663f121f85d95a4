/*
 * Builds the aircraft-editing module by unpacking an edit request passed to the constructor into a
 * view, its view model, and the module's user, refresh callback and key. Saves in the view model
 * trigger the request's refresh callback. Disposing the module disposes the view model, which is
 * found through the view's DataContext.
 */
using System;
using System.Collections.ObjectModel;
using AircraftEditor.View;
using AircraftEditor.ViewModel;
using ASInterfaces.UserInterfaces;
using SelnoTix.AircraftEditor;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using Infrastructure.BaseClasses;

namespace AircraftEditor
{
    public class AircraftEditorModule : BaseUserDependentModule, IShouldWarnUserBeforeClosing
    {
        /// <summary>
        /// Holds the argument only if it is an edit request; any other object is stored as null.
        /// </summary>
        private readonly object _constructorArgument;
        public AircraftEditorModule(IModuleSpecification specification, object constructorArgument) : base(specification)
        {
            _constructorArgument = constructorArgument as EditAircraftRequest;
            InitializeModule();
        }

        public void InitializeModule()
        {
            // A null or foreign argument makes this return early, which leaves Content unset;
            // Dispose therefore reads Content null-safely.
            if(!(_constructorArgument is EditAircraftRequest editAircraftRequest))return;
            var aircraftData = editAircraftRequest.AircraftData;
            var availableAircraft = editAircraftRequest.AvailableAircraft;
            // Kept so that a successful save can call back to whoever asked for the edit.
            RefreshAircraftData = editAircraftRequest.RefreshAction;
            // AircraftData may be null here as well as on the Key line, so it is read null-safely.
            AssociatedUser = aircraftData?.User;
            _RibbonContent = new ObservableCollection<ASRibbonContextPageGroup>();
            RibbonContextTitle = "Edit Aircraft";
            var content = new AircraftEditorView();
            Content = content;
            var viewModel = new AircraftEditorViewModel(this, aircraftData, availableAircraft) {
                Title = $"Edit Aircraft ({aircraftData?.AircraftName})"
            };
            // Removing the handler before adding it keeps it attached at most once if this runs
            // again against the same view model.
            viewModel.AircraftSavedEvent -= ViewModelOnAircraftSavedEvent;
            viewModel.AircraftSavedEvent += ViewModelOnAircraftSavedEvent;
            Content.DataContext = viewModel;
            // Joins the account code, aircraft name and tail with no separator, e.g. "AB", "Jet"
            // and "N1" give "ABJetN1"; without aircraft data the key is empty.
            Key = aircraftData != null ? $"{aircraftData.User.CurrentAccount.ICAO_ID}{aircraftData.AircraftName}{aircraftData.AircraftTail}" : "";
        }

        private Action RefreshAircraftData { get; set; }

        private void ViewModelOnAircraftSavedEvent(object sender, EventArgs e)
        {
            RefreshAircraftData?.Invoke();
        }

        #region "IShouldWarnUserBeforeClosing"
        public bool ShouldWarnUserBeforeClosing()
        {
            return IsDirty;
        }
        #endregion

        /// <summary>
        /// Returns false in every case, so ShouldWarnUserBeforeClosing never asks for a warning.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                return false;
            }
        }

        public override void Dispose()
        {
            // The view model is reachable only through the view's DataContext, and Content is null
            // when initialization returned early.
            var viewModel = Content?.DataContext as AircraftEditorViewModel;
            viewModel?.Dispose();
            base.Dispose();
        }
    }
}
