using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using SelnoTix.AircraftEditor;
using SelnoTix.UIInfrastructure.ViewModels;

namespace AircraftEditor.ViewModel
{
    /// <summary>
    /// The editor of one aircraft: its data for the view, and saving it back to its .ac6 file once
    /// the checks pass (a failed check is shown and nothing is written).
    /// </summary>
    public class AircraftEditorViewModel : ASViewModelBase, IDisposable
    {
        private readonly AircraftEditorDataValidator validator = new AircraftEditorDataValidator();
        private string validationError;

        public AircraftEditorViewModel(AircraftEditorModule module, AircraftEditorAircraftData aircraftData, List<AircraftEditorAircraftData> availableAircraft)
        {
            Module = module;
            AircraftData = aircraftData;
            AvailableAircraft = availableAircraft;
            SaveCommand = new RelayCommand(() => Save());
        }

        public event EventHandler AircraftSavedEvent;

        public AircraftEditorModule Module { get; }
        public string Title { get; set; }
        public AircraftEditorAircraftData AircraftData { get; }
        public List<AircraftEditorAircraftData> AvailableAircraft { get; }
        public RelayCommand SaveCommand { get; }

        public string ValidationError
        {
            get => validationError;
            private set => Set(ref validationError, value);
        }

        /// <returns>Whether the aircraft passed the checks and was written.</returns>
        public bool Save()
        {
            AircraftEditorDataValidationResult result = validator.ValidateAircraftData(AircraftData);
            ValidationError = result.ValidationError;
            if (!result.IsValid)
            {
                return false;
            }
            new AircraftSaver().SaveAircraft(AircraftData);
            AircraftSavedEvent?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public void Dispose()
        {
            Cleanup();
        }
    }
}
