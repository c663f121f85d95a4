/*
 * Raises property-change notifications for the route, time and wind bindings, keeps the draft
 * flight's note and status selection, builds the ribbon items that edit them, and runs save,
 * save-as, export and share. SetDraftFlightMetaData loads the note, source path, source kind and
 * status from stored metadata. The three status flags then set StatusMenuButtonImage and
 * m_SelectedDraftFlightStatus, and the save commands pass that status on with the applied note.
 * SaveFlightplan writes straight to the known path only when the source is OPEN. Otherwise, unless
 * the source is NULL, it goes through the save dialog, which on success records the chosen path
 * and marks the source OPEN so that later saves skip the dialog.
 */
using SelnoTix.Domain.ASInterfaces.Enums;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Data;
using SelnoTix.Utility;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.DraftFlight;
using SelnoTix.Domain.DraftFlight.Entity;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.UIUtilities.ASMessageBox;
using Telerik.Windows.Controls;
using IEFlightSpecification = SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEFlightSpecification;
using IEWindType = SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEWindType;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using Messenger = GalaSoft.MvvmLight.Messaging.Messenger;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;
using System.Diagnostics.CodeAnalysis;
using SelnoTix.Utilities;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The main view model.
    /// </summary>
    public partial class FlightViewModel : ASMainViewModelBase, IDataErrorInfo, Utilities.ASDesignPatterns.ASObserverPattern.IObserver, IGuideEnabledViewModel
    {

        /// <summary>
        /// The flight spec flag notifies the airports, runways, ATC routes, flight levels and
        /// great-circle distances of the main route and of the first, second and departure
        /// alternates. It also passes Aircraft to RouteViewModel. The flight log flag notifies the
        /// computed distance and time of each of those routes. Both flags may be set in one call,
        /// and the method returns true in every case.
        /// </summary>
        protected bool raiseRoutePropertyChanges(bool bFlightSpecChanged, bool bFlightLogChanged)
        {
            if (bFlightSpecChanged)
            {
                RaisePropertyChanged(() => DepartureAirport);
                RaisePropertyChanged(() => DepartureRunway);
                RaisePropertyChanged(() => DestinationAirport);
                RaisePropertyChanged(() => DestinationRunway);
                RaisePropertyChanged(() => ATCRoute);
                RaisePropertyChanged(() => Flightlevel);
                RaisePropertyChanged(() => GreatcircleDistance);
                // The null-conditional skips the aircraft update while no route view model exists
                // yet.
                RouteViewModel?.ChangeAircraft(Aircraft);

                // Properties of first alternate
                RaisePropertyChanged(() => ALT1);
                RaisePropertyChanged(() => ALT1Runway);
                RaisePropertyChanged(() => ALT1ATCRoute);
                RaisePropertyChanged(() => LazyALT1Airports);
                RaisePropertyChanged(() => FlightlevelAlt1);
                RaisePropertyChanged(() => ALT1GreatcircleDistance);
                RaisePropertyChanged(() => IsAlternate1Selected);

                // Properties of second alternate
                RaisePropertyChanged(() => ALT2);
                RaisePropertyChanged(() => ALT2Runway);
                RaisePropertyChanged(() => ALT2ATCRoute);
                RaisePropertyChanged(() => LazyALT2Airports);
                RaisePropertyChanged(() => FlightlevelAlt2);
                RaisePropertyChanged(() => ALT2GreatcircleDistance);
                RaisePropertyChanged(() => IsAlternate2Selected);

                // Properties of departure alternate
                RaisePropertyChanged(() => DALT);
                RaisePropertyChanged(() => DALTRunway);
                RaisePropertyChanged(() => DALTATCRoute);
                RaisePropertyChanged(() => LazyDALTAirports);
                RaisePropertyChanged(() => FlightlevelDAlt);
                RaisePropertyChanged(() => DALTGreatcircleDistance);
                RaisePropertyChanged(() => IsDepartureAlternateSelected);
            }
            // This is a separate check rather than an else, so a call with both flags set
            // refreshes the spec and the log properties together.
            if (bFlightLogChanged)
            {
                RaisePropertyChanged(() => RouteDistance);
                RaisePropertyChanged(() => RouteTime);
                RaisePropertyChanged(() => ALT1RouteDistance);
                RaisePropertyChanged(() => ALT1RouteTime);
                RaisePropertyChanged(() => ALT2RouteDistance);
                RaisePropertyChanged(() => ALT2RouteTime);
                RaisePropertyChanged(() => DALTRouteDistance);
                RaisePropertyChanged(() => DALTRouteTime);
            }
            return true;
        }
        /// <summary>
        /// Raises no notifications and returns true whatever arguments it gets.
        /// </summary>
        protected bool raiseMetaPropertyChanges(Utilities.ASDesignPatterns.ASObserverPattern.IEvent eventType, EventArgs eventArgs, string propertyName)
        {
            return true;
        }

        /// <summary>
        /// This observer-style overload ignores its event arguments and treats every call as a
        /// flight spec change. Only RouteTime is raised, not the time breakdown.
        /// </summary>
        protected bool raiseTimePropertyChanges(Utilities.ASDesignPatterns.ASObserverPattern.IEvent eventType, EventArgs eventArgs, string propertyName)
        {
            return raiseTimePropertyChanges(true, false);
        }

        /// <summary>
        /// With the spec flag, only RouteTime is raised. With the log flag, every time figure is
        /// raised: destination, both alternates, contingency, final reserve, holding, additional,
        /// minimum required, extra, actual and taxi. Returns true.
        /// </summary>
        protected bool raiseTimePropertyChanges(bool bFlightSpecChanged, bool bFlightLogChanged)
        {
            if (bFlightSpecChanged)
            {
                RaisePropertyChanged(() => RouteTime);
            }
            if (bFlightLogChanged)
            {
                RaisePropertyChanged(() => FlightDestinationTime);
                RaisePropertyChanged(() => FlightAlternate1Time);
                RaisePropertyChanged(() => FlightAlternate2Time);
                RaisePropertyChanged(() => FlightContingencyTime);
                RaisePropertyChanged(() => FlightFinalReserveTime);
                RaisePropertyChanged(() => FlightHoldingTime);
                RaisePropertyChanged(() => FlightAdditionalTime);
                RaisePropertyChanged(() => FlightMinimumRequiredTime);
                RaisePropertyChanged(() => FlightExtraTime);
                RaisePropertyChanged(() => FlightActualTime);
                RaisePropertyChanged(() => FlightTaxiTime);
            }
            return true;
        }

        /// <summary>
        /// Only the spec flag has an effect here: wind type, its name and the customized historical
        /// wind months and probability. A set log flag raises nothing.
        /// </summary>
        protected bool raiseWindsPropertyChanges(bool bFlightSpecChanged, bool bFlightLogChanged)
        {
            if (bFlightSpecChanged)
            {
                RaisePropertyChanged(() => SelectedWindType);
                RaisePropertyChanged(() => SelectedWindTypeName);
                RaisePropertyChanged(() => CustomizedHistoricalWindsSelectedMonths);
                RaisePropertyChanged(() => CustomizedHistoricalWindsProbability);
            }
            return true;
        }

        /// <summary>
        /// Broadcasts a FlightPlanningSaveViewZoomMessage through the default Messenger with this
        /// view model as Sender. Only recipients registered for that message type receive it.
        /// </summary>
        private void SaveCurrentZoomLevels()
        {
            Messenger.Default.Send(new FlightPlanningSaveViewZoomMessage
            {
                Sender = this
            });
        }

        /// <summary>
        /// A null argument leaves the note, source and status exactly as they were.
        /// </summary>
        public void SetDraftFlightMetaData(EDraftFlightMetaData dfMetaData)
        {
            if (dfMetaData != null)
            {

                // AppliedDraftFlightNote is set first because its setter clears CanApplyDraftNote.
                // The DraftFlightNote setter then compares against the now-equal applied note, so
                // the Apply button stays disabled. In the reverse order it would compare against
                // the old applied note and could leave Apply enabled.
                AppliedDraftFlightNote = dfMetaData.DraftFlightNote;
                DraftFlightNote = dfMetaData.DraftFlightNote;

                // SaveFlightplan uses these two fields to choose between writing to this path and
                // opening the save dialog.
                m_DraftFlightSourcePath = dfMetaData.DraftFlightSourcePath;
                m_DraftFlightSource = dfMetaData.Source;

                // All three flags are cleared first because each setter acts only on true and
                // never clears the other two. Clearing changes neither the icon nor
                // m_SelectedDraftFlightStatus. A status other than the three compared below leaves
                // every flag false, and the previous selected status and icon are kept.
                IsStatusNotReadySelected = false;
                IsStatusReadySelected = false;
                IsStatusWaitingSelected = false;

                if (dfMetaData.Status == DraftFlightStatus.Waiting)
                {
                    IsStatusWaitingSelected = true;
                }
                else if (dfMetaData.Status == DraftFlightStatus.Ready)
                {
                    IsStatusReadySelected = true;
                }
                else if (dfMetaData.Status == DraftFlightStatus.NotReady)
                {
                    IsStatusNotReadySelected = true;
                }
            }
        }

        #region draft flight note
        /// <summary>
        /// The text that is written into the draft flight note to the right of the ready/not-ready
        /// menu.
        /// </summary>
        public string DraftFlightNote { get { return m_DraftFlightNote; } set { m_DraftFlightNote = value; CanApplyDraftNote = value != AppliedDraftFlightNote; RaisePropertyChanged(() => DraftFlightNote); } }
        /// <summary>
        /// The text that is written into the draft flight note after pressing the 'apply' button to the right of the ready/not-ready
        /// menu.
        /// </summary>
        public string AppliedDraftFlightNote { get { return m_AppliedDraftFlightNote; } set { m_AppliedDraftFlightNote = value; CanApplyDraftNote = false; RaisePropertyChanged(() => AppliedDraftFlightNote); } }
        #endregion
        #region draft flight status menu

        /// <summary>
        /// The icon that is displayed on the ready/not-ready menu.
        /// </summary>
        public ImageSource StatusMenuButtonImage
        {
            get { return m_StatusMenuButtonImage; }
            set
            {
                m_StatusMenuButtonImage = value;
                RaisePropertyChanged(() => StatusMenuButtonImage);
            }
        }

        /// <summary>
        /// Built on first read from the light-theme application resources and cached afterwards.
        /// ChangeDraftFlightStatusIconsMode replaces the cache. FindResource throws when a key is
        /// absent. The as-cast yields null for a resource that is not an ImageSource.
        /// </summary>
        public Dictionary<DraftFlightStatus, ImageSource> DraftFlightStatusIcons
        {
            get
            {
                if (m_DraftFlightStatusIcons == null)
                {
                    ImageSource imgWaitingIcon = Application.Current.FindResource("IconFlightPlanStatusWaiting") as ImageSource;
                    ImageSource imgReadyIcon = Application.Current.FindResource("IconFlightPlanStatusReady") as ImageSource;
                    ImageSource imgNotReadyIcon = Application.Current.FindResource("IconFlightPlanStatusNotReady") as ImageSource;

                    m_DraftFlightStatusIcons = new Dictionary<DraftFlightStatus, ImageSource>();
                    m_DraftFlightStatusIcons[DraftFlightStatus.Ready] = imgReadyIcon;
                    m_DraftFlightStatusIcons[DraftFlightStatus.Waiting] = imgWaitingIcon;
                    m_DraftFlightStatusIcons[DraftFlightStatus.NotReady] = imgNotReadyIcon;
                }
                return m_DraftFlightStatusIcons;
            }
        }

        /// <summary>
        /// Rebuilds the icon map from the dark or light resource keys. It then reapplies the icon
        /// for whichever flag is set, checking Ready, then Waiting, then NotReady. When no flag is
        /// set, StatusMenuButtonImage keeps its current image.
        /// </summary>
        public void ChangeDraftFlightStatusIconsMode(bool isDarkMode)
        {
            ImageSource imgWaitingIcon = isDarkMode ?  Application.Current.FindResource("IconFlightPlanStatusWaitingDark") as ImageSource 
                : Application.Current.FindResource("IconFlightPlanStatusWaiting") as ImageSource;
            ImageSource imgReadyIcon = isDarkMode ? Application.Current.FindResource("IconFlightPlanStatusReadyDark") as ImageSource 
                : Application.Current.FindResource("IconFlightPlanStatusReady") as ImageSource;
            ImageSource imgNotReadyIcon = isDarkMode ? Application.Current.FindResource("IconFlightPlanStatusNotReadyDark") as ImageSource
                : Application.Current.FindResource("IconFlightPlanStatusNotReady") as ImageSource;

            // The new map is written to the field directly, so the getter's null check finds it
            // filled and does not reload the light icons over it.
            m_DraftFlightStatusIcons = new Dictionary<DraftFlightStatus, ImageSource>();
            m_DraftFlightStatusIcons[DraftFlightStatus.Ready] = imgReadyIcon;
            m_DraftFlightStatusIcons[DraftFlightStatus.Waiting] = imgWaitingIcon;
            m_DraftFlightStatusIcons[DraftFlightStatus.NotReady] = imgNotReadyIcon;

            // Example: Waiting selected and isDarkMode true gives the
            // IconFlightPlanStatusWaitingDark image on the status menu button.
            if (IsStatusReadySelected)
                StatusMenuButtonImage = DraftFlightStatusIcons[DraftFlightStatus.Ready];
            else if (IsStatusWaitingSelected)
                StatusMenuButtonImage = DraftFlightStatusIcons[DraftFlightStatus.Waiting];
            else if (IsStatusNotReadySelected)
                StatusMenuButtonImage = DraftFlightStatusIcons[DraftFlightStatus.NotReady];

            // The flag values are unchanged, but raising them makes the bound ribbon items re-read
            // their state after the icon switch.
            RaisePropertyChanged(() => IsStatusReadySelected);
            RaisePropertyChanged(() => IsStatusWaitingSelected);
            RaisePropertyChanged(() => IsStatusNotReadySelected);
        }

        /// <summary>
        /// Property if ready in the status menu gets selected. If set this will change <see cref="StatusMenuButtonImage"/>
        /// </summary>
        public bool IsStatusReadySelected
        {
            get
            {
                return m_IsStatusReadySelected;
            }
            set
            {
                // True sets the menu icon and the selected status. False only stores the flag, so
                // the icon and status stay as they were until another flag becomes true.
                m_IsStatusReadySelected = value;

                if (value)
                {
                    StatusMenuButtonImage = DraftFlightStatusIcons[DraftFlightStatus.Ready];
                    // m_SelectedDraftFlightStatus is the status that the save commands store and
                    // that the dialog titles show.
                    m_SelectedDraftFlightStatus = DraftFlightStatus.Ready;
                }

                RaisePropertyChanged(() => IsStatusReadySelected);
            }
        }

        /// <summary>
        /// Property if waiting in the status menu gets selected. If set this will change <see cref="StatusMenuButtonImage"/>
        /// </summary>
        public bool IsStatusWaitingSelected
        {
            get
            {
                return m_IsStatusWaitingSelected;
            }
            set
            {
                m_IsStatusWaitingSelected = value;

                // Same pattern as IsStatusReadySelected: only true changes the icon and the
                // selected status.
                if (value)
                {
                    StatusMenuButtonImage = DraftFlightStatusIcons[DraftFlightStatus.Waiting];
                    m_SelectedDraftFlightStatus = DraftFlightStatus.Waiting;
                }

                RaisePropertyChanged(() => IsStatusWaitingSelected);
            }
        }

        /// <summary>
        /// Property if not-ready in the status menu gets selected. If set this will change <see cref="StatusMenuButtonImage"/>
        /// </summary>
        public bool IsStatusNotReadySelected
        {
            get
            {
                return m_IsStatusNotReadySelected;
            }
            set
            {
                m_IsStatusNotReadySelected = value;

                // Same pattern as IsStatusReadySelected: only true changes the icon and the
                // selected status.
                if (value)
                {
                    StatusMenuButtonImage = DraftFlightStatusIcons[DraftFlightStatus.NotReady];
                    m_SelectedDraftFlightStatus = DraftFlightStatus.NotReady;
                }

                RaisePropertyChanged(() => IsStatusNotReadySelected);
            }
        }

        #endregion

        #region draft flight sidstar calculations
        public bool UseLongestSIDSTAR
        {
            // Reads through Flight, so Flight must be set before any binding reads this property.
            get => Flight.SIDSTARCalculationOptions.UseLongestSIDSTAR;
            set
            {
            }
        }
        #endregion

        #region Status Ribbon Highlights #STATUS_RIBBON_HIGHLIGHT

        /// <summary>
        /// METHOD THAT GENERATES DYNAMICALLY A RIBBON ITEM DEDICATED TO THE DRAFT FLIGHT STATUS.
        /// </summary>
        /// <param name="selectedPropertyName">Name of the property to be called.</param>
        /// <param name="imgName">Name of the image under the NAME PROPERTY.</param>
        /// <param name="dfStatus">Status of status flight (WAITING, READY, UNREADY).</param>
        private ARibbonRadioButtonItem CreateDFStatusRibbonChoiceItem(string selectedPropertyName, string imgName, DraftFlightStatus dfStatus)
        {
            // The item is labelled with the status text and bound two-way to the named flag
            // property on this view model. Checking it in the ribbon therefore runs that flag's
            // setter, which updates the menu icon and the status to be saved. The small image is
            // loaded by name once, when the item is built.
            ARibbonRadioButtonItem dfStatusItem = new ARibbonRadioButtonItem(DTOFlightDraft.GetDraftFlightStatusAsString(dfStatus)
                , new Binding(selectedPropertyName)
                {
                    Source = this,
                    Mode = BindingMode.TwoWay
                })
            {
                SmallImageSource = BitmapLoader.Instance.Load(imgName, ImageCategory.IconDraftFlightStatus),
                BackgroundColor = Brushes.White,
                BorderColor = Brushes.White,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                SetBorderColor = true,
                SetBackgroundColor = true
            };
            return dfStatusItem;
        }

        /// <summary>
        /// METHOD THAT GENERATES DYNAMICALLY A RIBBON ITEM DEDICATED TO THE DRAFT NOTE OF THE DRAFT FLIGHT.
        /// </summary>
        private ASRibbonPromptTextBox CreateDFStatusNoteItem()
        {
            // With UpdateSourceTrigger set to PropertyChanged, each keystroke reaches the
            // DraftFlightNote setter. That setter recomputes CanApplyDraftNote, so Apply is
            // enabled as soon as the text differs from the applied note.
            var noteTextBinding = new Binding("DraftFlightNote")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Source = this
            };
            // The Apply button's enabled state follows CanApplyDraftNote.
            var noteSaveButtonEnableBinding = new Binding("CanApplyDraftNote")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Source = this
            };
            // The Apply command copies the typed note into AppliedDraftFlightNote, whose setter
            // disables the button again. The save commands store only the applied note, so
            // unapplied typing is not saved.
            ASRibbonPromptTextBox dfStatusNoteItem = new ASRibbonPromptTextBox()
            {
                TextBinding = noteTextBinding,
                Label = RibbonStringResources.Ribbon_FlightPlanPage_DraftGroup_StatusItem_DraftNoteHeader,
                Height = 75,
                Width = 250,
                TextWrapping = TextWrapping.Wrap,
                ButtonLabel = RibbonStringResources.Ribbon_FlightPlanPage_DraftGroup_StatusItem_ApplyDraftNote,
                ButtonEnabledBinding = noteSaveButtonEnableBinding,
                ButtonCommand = new RelayCommand(() => { AppliedDraftFlightNote = DraftFlightNote; }),
            };
            return dfStatusNoteItem;
        }

        /// <summary>
        /// Written by both note setters. Example: with applied note "A", typing "AB" gives true,
        /// pressing Apply gives false, and typing back to "A" also gives false.
        /// </summary>
        public bool CanApplyDraftNote { get { return m_CanApplyDraftNote; } set { m_CanApplyDraftNote = value; RaisePropertyChanged(() => CanApplyDraftNote); } }

        #endregion

        #region Implementation of IPPSMainViewModelBase
        /// <summary>
        /// Gets a value to tell if the view is the dispatchedFlight view.
        /// </summary>
        public override bool IsDispatchedFlightModule
        {
            // True exactly when FlightWasUploadedToBrarafen is true.
            get { return this.FlightWasUploadedToBrarafen; }
        }

        /// <summary>
        /// Saves the flightplan.
        /// </summary>
        public override void Save()
        {
            // Save, SaveAs, ExportAs and Share each delegate to the matching private handler in
            // the save region below.
            SaveFlightplan();
        }

        /// <summary>
        /// Defines the back-end implementation for Setting the module to save the flightplan to another file or the same file.
        /// </summary>
        public override void SaveAs()
        {
            this.SaveFlightplanAs();
        }

        /// <summary>
        /// Exports the flightplan.
        /// </summary>
        public override void ExportAs()
        {
            ExportFlightplanAs();
        }

        /// <summary>
        /// Shares the flightplan.
        /// </summary>
        public override void Share()
        {
            ShareFlightplan();
        }

        /// <summary>
        /// Saving, save-as and sharing are always offered. Export is offered only when FlightLog is
        /// non-null, since the export writes the flight log.
        /// </summary>
        public override bool CanSave()
        {
            return true;
        }

        public override bool CanSaveAs()
        {
            return true;
        }

        public override bool CanExportAs()
        {
            return FlightLog != null;
        }

        public override bool CanShare()
        {
            return true;
        }

        #endregion
        #region Save-, Export- and Brarafen-Commands

        /// <summary>
        /// Method that takes the flight specification and notes and saves the flightplan with the selected draft flight status
        /// </summary>
        private void SaveFlightplan()
        {
            // OPEN means a draft file path is known, so the flight is written there with the
            // selected status and the applied note. A failure shows a warning and leaves the path
            // and source unchanged. Any other source except NULL goes through the save dialog
            // instead. A NULL source saves nothing.
            if (m_DraftFlightSource == DraftFlightSource.OPEN)
            {
                var command = new MSaveFlightplanCommand(Flight, m_DraftFlightSourcePath, m_SelectedDraftFlightStatus, AppliedDraftFlightNote);
                try
                {
                    command.Execute();
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show(ErrorStrings.WARN_SAVE_DRAFTFLIGHT_FAILURE, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }
            else if (m_DraftFlightSource != DraftFlightSource.NULL)
            {
                //for saving a dispatched flight open a dialog to help the user to find the local draf flight
                this.SaveFlightplanAs();
            }
        }

        /// <summary>
        /// Method that takes the flight specification and notes and saves the flightplan under the defined name by the dialog
        /// with the selected draft flight status
        /// </summary>
        private void SaveFlightplanAs()
        {
            // The dialog is preset to the .fplx filter with an overwrite prompt. Its title shows
            // the selected status, and its suggested file name comes from the flight.
            var saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = ".fplx";
            saveDialog.Filter = "PPS Draft Flights|*.fplx";
            saveDialog.OverwritePrompt = true;
            saveDialog.Title = String.Format("Save Flightplan ({0}) as...", DTOFlightDraft.GetDraftFlightStatusAsString(m_SelectedDraftFlightStatus));
            saveDialog.FileName = Flight.CreateDefaultFilename();
            var result = saveDialog.ShowDialog();
            // ShowDialog returns a nullable bool. Null or false means the dialog was cancelled and
            // nothing is saved.
            if (result != null && (bool)result)
            {
                var command = new MSaveFlightplanCommand(Flight, saveDialog.FileName, m_SelectedDraftFlightStatus, AppliedDraftFlightNote);
                try
                {
                    command.Execute();

                    // The path and source are updated only after Execute returns without throwing,
                    // so a failed save keeps the previous source. A successful one makes later
                    // Save calls write straight to this file.
                    m_DraftFlightSourcePath = saveDialog.FileName;
                    m_DraftFlightSource = DraftFlightSource.OPEN;
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show(ErrorStrings.WARN_SAVE_DRAFTFLIGHT_FAILURE, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Method that takes the flight log and saves it as an Arinc 633-1 xml file at the given location.
        /// It resets the draft flight source in case the user loads it into the flight planning module again.
        /// </summary>
        private void ExportFlightplanAs()
        {
            // Writes FlightLog as an ARINC 633 xml file. The command is always given NotReady and
            // a null note, whatever status is selected, although the dialog title shows the
            // selected status.
            var saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = ".xml";
            saveDialog.Filter = "ARINC 633-1 Flightplan|*.xml";
            saveDialog.OverwritePrompt = true;
            saveDialog.Title = String.Format("Export Flightplan ({0}) as...", DTOFlightDraft.GetDraftFlightStatusAsString(m_SelectedDraftFlightStatus));
            var result = saveDialog.ShowDialog();
            if (result != null && (bool)result)
            {
                var command = new MSaveArinc633FlightPlanCommand(FlightLog, saveDialog.FileName, DraftFlightStatus.NotReady, null);
                var commandExecution = (MSaveFlightplanCommand)command;
                // The source becomes FILE with no path before the command runs, so even a failed
                // export drops the known path. FILE is neither OPEN nor NULL, so a later Save goes
                // through the save dialog.
                m_DraftFlightSourcePath = null;
                m_DraftFlightSource = DraftFlightSource.FILE;

                try
                {
                    var executionResult = commandExecution.Execute();
                    // The result values SAVE_ARINC633 and SAVE_DRAFT each show a failure warning,
                    // and any other value shows nothing. A thrown exception shows the warning
                    // followed by the exception message.
                    switch (executionResult)
                    {
                        case ESaveCommandReturnType.SAVE_ARINC633:
                            WpfMessageBox.Show(ErrorStrings.WARN_SAVE_ARINC633_FLIGHTPLAN_FAILURE, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                            break;

                        case ESaveCommandReturnType.SAVE_DRAFT:
                            WpfMessageBox.Show(ErrorStrings.WARN_SAVE_DRAFTFLIGHT_FAILURE, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show(String.Format("{0}\n\n{1}", ErrorStrings.WARN_SAVE_DRAFTFLIGHT_FAILURE, ex.Message), "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Method that saves the flight specification and shares the saved file.
        /// </summary>
        private void ShareFlightplan()
        {
            // The save command is built from Flight alone, and its FullFilePath is read and handed
            // to the share command before anything runs. Saving runs first so the file exists
            // before it is shared. If the save throws, the share is skipped and a single warning
            // is shown.
            var command = new MSaveFlightplanCommand(Flight);
            var commandShare = new MShareFlightplanCommand(command.FullFilePath);

            try
            {
                command.Execute();
                commandShare.Execute();
            }
            catch (Exception ex)
            {
                WpfMessageBox.Show(ErrorStrings.WARN_SHARE_DRAFTFLIGHT_FAILURE, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion

        #region BasicFlightDataViewModel
        /// <summary>
        /// Holds the basic data view once it has been created by the property below.
        /// </summary>
        UserControl basicFlightDataView;
        public UserControl BasicFlightDataView
        {
            get
            {
                // Created on first read with this view model as DataContext. The same instance is
                // returned on every later read, so its bindings stay attached to this view model.
                if (basicFlightDataView == null)
                {
                    basicFlightDataView = new BasicDataView();
                    basicFlightDataView.DataContext = this;
                }
                return basicFlightDataView;
            }
        }
        #endregion

        /// <summary>
        /// This method shows a general dialog using the dialog manager.
        /// </summary>
        /// <param name="e"></param>
        private void ShowGeneralWarningDialog(ShowDialogEventArgs e)
        {
            // The default callback is filled in only when arguments are given without a callback
            // of their own. A null argument is passed to SetDialog unchanged.
            if (e != null && e.CallBack == null)
                e.CallBack = GeneralWarningDialogCallBackCommand;

            this.GeneralWarningDialogViewModel.SetDialog(e);
            // Setting ShowDialog after SetDialog makes the dialog appear with the arguments
            // already in place.
            this.GeneralWarningDialogViewModel.ShowDialog = true;
        }
    }
}
