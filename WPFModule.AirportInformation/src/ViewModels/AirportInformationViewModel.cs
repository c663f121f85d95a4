/*
 * Holds one editable airport and the commands that act on it. The AirportInformation setter raises
 * CanExecuteChanged for every command that needs an airport, so those buttons follow each load.
 * LoadAirport and Close both run AskToSaveChanges first, so dirty edits are offered for saving
 * while the old airport is still current. After a successful save, the view continues with a clone
 * of the returned data, which makes dirty tracking start over. Every outcome, including provider
 * feedback, is shown through Message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using MvvmFoundation;
using MvvmFoundation.PopupHandling;
using WPFModule.AirportInformation.Resources;
using WPFModule.AirportInformation.Services;

namespace WPFModule.AirportInformation.ViewModels
{
    /// <summary>
    /// One airport looked up by ICAO code as an editable copy: its remarks and contacts are edited and
    /// saved, its information and AC-U-KWIK PDFs opened. Unsaved changes are offered for saving before
    /// another airport is loaded or the window closes.
    /// </summary>
    public class AirportInformationViewModel : NotifyPropertyChanged, IViewModel
    {
        private readonly IDataAccessManager _dataAccessManager;
        private readonly IPopupHandler _popupHandler;
        private AirportInformationData _airportInformation;
        private Contact _selectedContact;
        private string _searchText;
        private string _message;

        internal AirportInformationViewModel(IDataAccessManager dataAccessManager, IPopupHandler popupHandler)
        {
            _dataAccessManager = dataAccessManager;
            _popupHandler = popupHandler;
            // SearchText is read when the command runs, not when it is created.
            SearchCommand = new RelayCommand(() => LoadAirport(SearchText));
            SaveCommand = new RelayCommand(() => Save(), () => AirportInformation != null);
            // The cast requires CreateContact to return a Contact; any other IContact throws
            // InvalidCastException.
            NewContactCommand = new RelayCommand(() => AirportInformation.AddContact((Contact)_dataAccessManager.CreateContact()), () => AirportInformation != null);
            DeleteContactCommand = new RelayCommand(() => AirportInformation.RemoveContact(SelectedContact), () => AirportInformation != null && SelectedContact != null);
            // An empty path sends the feedback list to Message instead of opening anything.
            GeneratePDFCommand = new RelayCommand(() => Open(_dataAccessManager.GetAirportInformationPDF(AirportInformation, out var feedback), feedback), () => AirportInformation != null);
            AcuKwikCommand = new RelayCommand(() => Open(_dataAccessManager.GetAcuKwikAsPDF(AirportInformation, out var feedback), feedback), () => AirportInformation != null);
            CloseCommand = new RelayCommand(Close);
        }

        public string SearchText
        {
            get { return _searchText; }
            set { Set(() => SearchText, ref _searchText, value); }
        }

        public AirportInformationData AirportInformation
        {
            get { return _airportInformation; }
            private set
            {
                // The commands are refreshed only when Set reports that the value actually
                // changed.
                if (Set(() => AirportInformation, ref _airportInformation, value))
                {
                    foreach (var command in new[] { SaveCommand, NewContactCommand, DeleteContactCommand, GeneratePDFCommand, AcuKwikCommand })
                    {
                        command.RaiseCanExecuteChanged();
                    }
                }
            }
        }

        public Contact SelectedContact
        {
            get { return _selectedContact; }
            set
            {
                Set(() => SelectedContact, ref _selectedContact, value);
                // DeleteContactCommand is refreshed on every assignment, even when the selection
                // did not change.
                DeleteContactCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>What the last action did: loaded, not found, saved, or the provider's feedback.</summary>
        public string Message
        {
            get { return _message; }
            private set { Set(() => Message, ref _message, value); }
        }

        public RelayCommand SearchCommand { get; private set; }
        public RelayCommand SaveCommand { get; private set; }
        public RelayCommand NewContactCommand { get; private set; }
        public RelayCommand DeleteContactCommand { get; private set; }
        public RelayCommand GeneratePDFCommand { get; private set; }
        public RelayCommand AcuKwikCommand { get; private set; }
        public RelayCommand CloseCommand { get; private set; }

        /// <summary>The airport of the code (any case) as a copy of the loaded list; null and "not found" for an unknown code.</summary>
        public void LoadAirport(string icao)
        {
            // Must come before AirportInformation is replaced, or a save would store the wrong
            // airport.
            AskToSaveChanges();
            SearchText = icao;
            // Null or "" clears the airport without any lookup. A code of only spaces passes that
            // test and is trimmed to "" for the lookup, while SearchText keeps the text exactly as
            // typed.
            AirportInformation = string.IsNullOrEmpty(icao) ? null : _dataAccessManager.GetAirportInformation(icao.Trim());
            // Cleared because the old selection belongs to the previous airport's contacts.
            SelectedContact = null;
            Message = AirportInformation == null ? LocalizedText.AirportInformationView_AirportNotFound : LocalizedText.AirportInformationView_AirportLoaded;
        }

        /// <summary>Saves through the provider; on success the view goes on with a clean copy of what was stored.</summary>
        public bool Save()
        {
            // Success is judged only by an empty feedback list, not by the returned object.
            var saved = _dataAccessManager.SaveAirportInformation(AirportInformation, out var feedback);
            if (feedback.Count > 0)
            {
                Message = string.Join(Environment.NewLine, feedback);
                return false;
            }
            // The view goes on with a clone, not the instance the manager returned.
            AirportInformation = saved.Clone();
            Message = LocalizedText.AirportInformationView_AirportSaved;
            return true;
        }

        private void AskToSaveChanges()
        {
            // Save's result is not checked here, so the load or close goes on whether or not the
            // save succeeded. Declining simply leaves the changes unsaved.
            if (AirportInformation != null && AirportInformation.IsDirty()
                && _popupHandler.ShowMessageBoxYesNo(LocalizedText.ChangesHasBeenDetected, LocalizedText.WouldYouLikeToSaveChanges) == MessageBoxResult.Yes)
            {
                Save();
            }
        }

        private void Open(string path, List<string> feedback)
        {
            if (string.IsNullOrEmpty(path))
            {
                Message = string.Join(Environment.NewLine, feedback);
                return;
            }
            // Runs only with a path the provider actually produced.
            Process.Start(path);
        }

        private void Close()
        {
            AskToSaveChanges();
            // The close is raised only after the save question has been answered.
            _popupHandler.RaiseClosePopup(this);
        }

        /// <summary>
        /// BuildUpViewModel and TearDownViewModel are empty; this view model does no setup or
        /// cleanup for them.
        /// </summary>
        public void BuildUpViewModel()
        {
        }

        public void TearDownViewModel()
        {
        }
    }
}
