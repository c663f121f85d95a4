/*
 * Manages the main window's tabs, ribbon, status indicators and command properties, and decides
 * whether a tab or the application may close. Selecting a tab moves the Can*Changed subscriptions
 * from the old tab's view model to the new one. It also finds the matching module in
 * m_openModules, makes that module active for the ribbon and keyboard, and re-queries the save and
 * share commands. Closing a tab lets its view model veto, then disposes the control and removes
 * the module from m_openModules and the tab from TabbedContentCollection. It then picks a
 * neighbouring tab to select. OnClosing sets CanClose by asking the user when any open module
 * wants a warning.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.Messages;
using Infrastructure.Utility;
using SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASEquipmentsSelector;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;
using WpfMessageBox = SelnoTix.UIUtilities.ASMessageBox.WpfMessageBox;

namespace FlightPlanningSystem.ViewModel
{
    public partial class MainViewModel : ASViewModelBase, IObserver
    {
        /// <summary>
        /// The items are the tab contents that CloseTab indexes into and SelectedTabContent points
        /// at; the setter replaces the whole collection and raises a change for it.
        /// </summary>
        public ObservableCollection<UserControl> TabbedContentCollection
        {
            get
            {
                return _tabbedContentCollection;
            }
            set
            {
                _tabbedContentCollection = value;
                RaisePropertyChanged(() => TabbedContentCollection);
            }
        }

        /// <summary>
        /// Only the selected tab's view model should drive the Save, SaveAs, ExportAs and Share
        /// commands, so its four handlers are removed from the old view model and added to the new
        /// one. A control whose DataContext is not an ASMainViewModelBase is skipped on either
        /// side. CurrentUser is re-raised first so bindings re-read it after the switch.
        /// </summary>
        private void OnTabContentChanged(UserControl oldControl, UserControl newControl)
		{
			
			RaisePropertyChanged(() => CurrentUser);
			//Sets the save options in the bar when loosing of gaining focus of a main viewmodel
			if(oldControl != null)
			{
				var oldViewModel = oldControl.DataContext as ASMainViewModelBase;
				if (oldViewModel != null)
				{
					// Each removal matches an addition in the branch below, so a tab that is left
					// and selected again holds one subscription per event rather than one per
					// visit.
					oldViewModel.CanSaveChanged -= newViewModel_CanSaveChanged;
					oldViewModel.CanSaveAsChanged -= newViewModel_CanSaveAsChanged;
					oldViewModel.CanExportAsChanged -= newViewModel_CanExportAsChanged;
					oldViewModel.CanShareChanged -= newViewModel_CanShareChanged;																
				}
			}
			if(newControl != null)
			{
				var newViewModel = newControl.DataContext as ASMainViewModelBase;
				if (newViewModel != null)
				{
					newViewModel.CanSaveChanged += newViewModel_CanSaveChanged;
					newViewModel.CanSaveAsChanged += newViewModel_CanSaveAsChanged;
					newViewModel.CanExportAsChanged += newViewModel_CanExportAsChanged;
					newViewModel.CanShareChanged += newViewModel_CanShareChanged;																
				}
			}
		}

		void newViewModel_CanSaveChanged(object sender, EventArgs e)
		{
			this.SaveCommand.RaiseCanExecuteChanged();
		}

		void newViewModel_CanSaveAsChanged(object sender, EventArgs e)
		{
			this.SaveAsCommand.RaiseCanExecuteChanged();
		}

		void newViewModel_CanExportAsChanged(object sender, EventArgs e)
		{
            // Posted through the UI dispatcher and run later, so the CanExecuteChanged
            // notification reaches WPF on the UI thread. The other three handlers raise it at once
            // on whatever thread raised the event.
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => this.ExportAsCommand.RaiseCanExecuteChanged()));
		}

        void newViewModel_CanShareChanged(object sender, EventArgs e)
		{
			this.ShareCommand.RaiseCanExecuteChanged();
		}


        public UserControl SelectedTabContent
        {
            get
            {
                return _selectedTabContent;
            }
            set
            {
                // Nothing happens when the same control is assigned again. OnTabContentChanged
                // must run before the field is overwritten, because it needs the old control to
                // unsubscribe from.
                if (value != this.SelectedTabContent)
                {
                    OnTabContentChanged(_selectedTabContent,value);
                    _selectedTabContent = value;
                    // The ribbon is cleared first, so a null selection or a tab with no matching
                    // module shows no contextual ribbon. Every module whose Content is the tab
                    // gets activated, and the last match sets the ribbon.
                    DynamicRibbonContent = null;
                    if (_selectedTabContent != null)
                    {
                        foreach (List<IModule> moduleList in this.m_openModules.Values)
                            foreach (var module in moduleList)
                                if (module.Content == _selectedTabContent)
                                    OnSettingModuleActive(module);

                        // The four commands are re-queried only when a tab is selected; setting
                        // the selection to null leaves their enabled state as it was.
                        this.SaveCommand.RaiseCanExecuteChanged();
                        this.SaveAsCommand.RaiseCanExecuteChanged();
                        this.ExportAsCommand.RaiseCanExecuteChanged();
                        this.ShareCommand.RaiseCanExecuteChanged();
                    }

                    RaisePropertyChanged(() => this.SelectedTabContent);
                }
            }
        }


        /// <summary>
        /// Shows the module's own ribbon groups and routes keyboard input to it; called for each
        /// module whose Content matches the newly selected tab.
        /// </summary>
        protected void OnSettingModuleActive(IModule module)
        {
            DynamicRibbonContent = module.RibbonContent;
            KeyboardEventListener.Instance.SetFocusedModule(module);
        }

        public UserControl SelectedRibbon
		{
			get
			{
				return _selectedRibbon;
			}
			set
			{
				_selectedRibbon = value;
				RaisePropertyChanged(() => SelectedRibbon);
			}
		}  
        

        /// <summary>
        /// BannerVisible is derived from the same field, so both changes are raised on every
        /// assignment.
        /// </summary>
        public string BannerText
        {
            get
            {
                return m_BannerText;
            }
            set
            {
                m_BannerText = value;
                RaisePropertyChanged(() => BannerVisible);
                RaisePropertyChanged(() => BannerText);
            }
        }

        /// <summary>
        /// Any assigned value, true or false, clears the banner text, so a binding that writes to
        /// this property acts as a dismiss.
        /// </summary>
        public bool BannerVisible
        {
            get
            {
                return !String.IsNullOrEmpty(m_BannerText);
            }
            set
            {
                BannerText = "";
            }
        }

        public bool ShowAbout
        {
            get
            {
                return m_showAbout;
            }
            set
            {
                m_showAbout = value;
                RaisePropertyChanged(() => ShowAbout);
            }
        }

        public string OfflineModeString
        {
            get
            {
                // Reads the setting on each call; no change notification is raised from here, so
                // bindings update only when these properties are raised by name.
                return this.OfflineModeEnabled ? "Offline" : "Online";
            }
        }

        public bool OfflineModeEnabled
        {
            get
            {
                return ASConfiguration.EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled;
            }
        }

        public string ApplicationTitleString
        {
            get
            {
                // Name of the assembly that contains this class, not of the process entry assembly
                // if the two differ.
                return Assembly.GetExecutingAssembly().GetName().Name;
            }
        }

        public string ApplicationDescriptionString
        {
            get
            {
                return "PPS X";
            }
        }

        public string ApplicationVersionString
        {
            get
            {
                return ASAssemblyInfoHelperLocator.Helper.Version;
            }
        }

        public string ApplicationCopyrightString
        {
            get
            {
                // Read from the file version resource of the assembly file on disk at its
                // Location.
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).LegalCopyright;
            }
        }
        /// <summary>
        /// If the helper's Version returns "8.1", the result is "PPS X 8.1".
        /// </summary>
        public string ApplicationDescriptionAndVersion
        {
            get
            {
                return ApplicationDescriptionString + " " + ApplicationVersionString;
            }
        }

        public string ApplicationFullNameString
        {
            get {
                return ApplicationDescriptionString + " Flight Planning System";
            }
        }

        public ASRibbonPageGroup ConstantPageSource
        {
            get { return _constantPageSource; }
            set
            {
                _constantPageSource = value;
                RaisePropertyChanged(() => ConstantPageSource);
            }
        }

        public ObservableCollection<ASRibbonContextPageGroup> DynamicRibbonContent
        {
            get { return _dynamicRibbonContent; }
            set
            {
                _dynamicRibbonContent = value;
                RaisePropertyChanged(() => DynamicRibbonContent);
            }
        }

        public string RibbonContextTitle
        {
            get { return _ribbonContextTitle; }
            set
            {
                _ribbonContextTitle = value;
                RaisePropertyChanged(() => RibbonContextTitle);
            }
        }

        public RelayCommand<TabItem> CloseTabCommand { get; set; }

        /// <summary>
        /// Expects a valid index into TabbedContentCollection; the steps run in order: veto check,
        /// OnClose, Dispose, closing message, messenger unregistration, module removal, shutdown
        /// check, binding cleanup, removal, reselection.
        /// </summary>
        private void CloseTab(int tabIndex)
        {
	        var viewModel = TabbedContentCollection[tabIndex].DataContext as ASMainViewModelBase;
	        // Only an ASMainViewModelBase can stop the close, and only when the user declines the
	        // prompt in CanCloseViewModel; any other DataContext closes without asking.
	        if (viewModel != null && !CanCloseViewModel(viewModel))
	        {
		        return;
	        }

	        var abstractViewModel = TabbedContentCollection[tabIndex].DataContext as ASViewModelBase;
	        abstractViewModel?.OnClose();

            // Disposal happens before the closing message, so receivers of TabClosingMessage get a
            // control that is already disposed.
            if (TabbedContentCollection[tabIndex] is IDisposable)
            {
                ((IDisposable) TabbedContentCollection[tabIndex]).Dispose();
            }

            // The message lets other parties drop their subscriptions for this tab; Unregister
            // then removes every messenger registration whose recipient is the element itself.
            UserControl tabElement = TabbedContentCollection[tabIndex];

            //Unsubscribe from this tab
            Messenger.Default.Send(new TabClosingMessage
            {
                TabElement = tabElement
            });

            //and all other subscriptions visible on the element (mainly this main view)
            Messenger.Default.Unregister(tabElement);

            //find the module
            List<IModule> moduleList = null;
            IModule iModule = null;
            // Stops at the first module whose Content is this tab and keeps the list that holds
            // it, so that exact list can lose the module below.
            foreach (List<IModule> list in this.m_openModules.Values)
            {
                foreach (IModule candidate in list)
                {
                    if (candidate.Content == tabElement)
                    {
                        iModule = candidate;
                        break;
                    }
                }
                if (iModule != null)
                {
                    moduleList = list;
                    break;

                }
            }

          // A tab with no registered module raises here; by then the control is already disposed
          // and unregistered but still in TabbedContentCollection.
          if (moduleList == null)
              throw new Exception("Could not find module to close. Seems like someone forgot to add it to the openmodules collection!");

          KeyboardEventListener.Instance.StopListening(iModule);
          moduleList.Remove(iModule);

          // Detaching the handler stops the closed module from routing events to
          // HandleApplicationEvent.
          iModule.ApplicationEvent -= new ApplicationEventHandler(this.HandleApplicationEvent);

            // --------------------------------
            // CHECK SHUTDOWN STATE OF MODULE
            // --------------------------------
            if (iModule?.ShutdownStateNotOk == true)
            {
                // A module that reports ShutdownStateNotOk leads to a critical log entry and an
                // error report, tied to its AssociatedUser when it is user-dependent and to null
                // otherwise.
                IUser module = null;
                if (iModule is IUserDependentModule)
                {
                    module = (iModule as IUserDependentModule).AssociatedUser;
                }
                m_Log.CriticalError("UNEXPECTED closing of flight - Create and send an 'Error report' to SELNOTIX...");
                this.HandleErrorReport(module, ErrorReport.ErrorReportType.UnexpectedModuleClose);
            }

            // This is the same control as tabElement; its bindings are cleared before it leaves
            // the collection.
            UserControl content = TabbedContentCollection[tabIndex];

            //remove binding
            BindingOperations.ClearAllBindings(content);            
            
            TabbedContentCollection.RemoveAt(tabIndex);

            // Selection moves only if the closed tab was selected. Closing index 2 of four tabs
            // selects the new index 1, its left neighbour. Closing index 0 selects the tab that
            // was at index 1. If no tabs remain, SelectedTabContent still refers to the removed
            // control.
            if (SelectedTabContent == content)
            {
                if (TabbedContentCollection.Count > 0 && tabIndex > 0)
                {
                    SelectedTabContent = TabbedContentCollection[tabIndex-1];
                }
                else if (TabbedContentCollection.Count > 0)
                {
                    SelectedTabContent = TabbedContentCollection[0];
                }
            }

            // The navigation bar is shown again once the last tab is gone.
            if (TabbedContentCollection.Count == 0)
            {
                HideNavBar = false;
            }

			// These are reset on every tab close, whichever tab or module was closed.
			DispatchViewModel = null;
			AirportInformationViewModel = null;            
            this.ModuleLogInViewModel.Module = null;
            this.ModuleLogInViewModel.AfterSuccessfullLogIn = null;
        }

        /// <summary>
        /// The TabItem's Content must be a UserControl, or the cast throws. A control not in the
        /// collection gives index -1, and the indexer in CloseTab(int) then throws.
        /// </summary>
        private void CloseTab(TabItem item)
        {
            int tabIndex = TabbedContentCollection.IndexOf((UserControl)item.Content);
            CloseTab(tabIndex);
        }

		public bool CanClose
		{
			get
			{
				return m_CanClose;
			}

			set
			{
				this.m_CanClose = value;
			}
		}

		/// <summary>
		/// CanClose starts true and becomes false only when some open module implements
		/// IShouldWarnUserBeforeClosing and returns true; then the user's Yes restores true and No
		/// leaves it false. Callers read CanClose after this returns.
		/// </summary>
		public override void OnClosing()
		{
			this.CanClose = true;
            if (this.m_openModules.Any(c => c.Value.Any(m => m is IShouldWarnUserBeforeClosing && ((IShouldWarnUserBeforeClosing)m).ShouldWarnUserBeforeClosing())))
            {
				this.CanClose = false;
                if (WpfMessageBox.Show(StringResources.Strings.MainViewModel_OpenModulesCloseProgramQuestion, StringResources.Strings.MainViewModel_OpenModulesCloseProgramHeader, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
				{
					this.CanClose = true;
				}
			}
		}

		/// <summary>
		/// Returns true when the view model does not implement the warning interface, when it
		/// reports nothing to warn about, or when the user answers Yes; only a No answer keeps the
		/// tab open.
		/// </summary>
		private bool CanCloseViewModel(ASMainViewModelBase viewModel)
		{   
			IShouldWarnUserBeforeClosingViewModel shouldWarnUserBeforeClosing = viewModel as IShouldWarnUserBeforeClosingViewModel;
            if (shouldWarnUserBeforeClosing == null)
			{
				return true;
			}
			if (!shouldWarnUserBeforeClosing.ShouldWarnUserBeforeClosing())
			{
				return true;
			}

			if (WpfMessageBox.Show(StringResources.Strings.MainViewModel_UnsavedDataModuleCloseModuleQuestion, StringResources.Strings.MainViewModel_UnsavedDataModuleCloseModuleHeader, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				return true;
			}

			return false;
		}

        /// <summary>
        /// Returns true for every notification without looking at the source, event or arguments.
        /// </summary>
        public bool Update(ISubject source, IEvent raisedEvent, EventArgs args = null)
        {
            return true;
        }

        internal object CreateNewFlightPlan()
        {
            return null;
        }

		/// <summary>
		/// Both wind properties compute their values at read time, so raising them makes bindings
		/// fetch the new data.
		/// </summary>
		void OnExternalEvent_NewDmiData(object sender, EventArgs e)
		{
			this.RaisePropertyChanged(() => this.WindString);
			this.RaisePropertyChanged(() => this.IsWindsAvailable);
		}

		public bool IsNavAvailable
		{
			get
			{
				// Only data sets whose ValidTo is now or later count, and with none left the
				// result is false. Otherwise it is true unless a set has tried to connect
				// (LastConnectTime above MinValue) and CanConnect is false. With two current sets,
				// one never connected and one with CanConnect false, the result is false.
				var clearedNavData = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetAllNAVDataSets().Where(n => n.ValidTo >= DateTime.UtcNow).ToList();
				if (clearedNavData.Any())   //After the valid time has ended we are no longer interessted in this information, let this indicator go back to Green
				{
					return !clearedNavData.Any(n => n.LastConnectTime > DateTime.MinValue && n.CanConnect == false);
				}                
				return false;
			}
		}

		public string WindString
		{
			get
			{
				return ControlPanelShared.GetGridWindsStatusText();
			}
		}

		public bool IsWindsAvailable
		{
			get
			{
				// True while the latest grid wind date is not earlier than the current UTC time.
				return ControlPanelShared.GetLatestGridWindDate() >= DateTime.UtcNow;
			}
		}

		public string CBTestString
		{
			get
			{
				return "Using BraraFen test database";
			}
		}

		public bool IsCBTestAvailable
		{
			get
			{
				bool isCBTestAvailable = false;
				// True only when the configured endpoint contains "TESTSERVICES", compared in
				// upper case so any casing matches; a missing setting is turned into an empty
				// string, which gives false.
				string uri = ConfigurationManager.AppSettings["FlightRegistrationServiceEndpointAddress"];

				uri = string.IsNullOrEmpty(uri) ? string.Empty : uri;
				if (uri.ToUpper().Contains("TESTSERVICES"))
				{
					isCBTestAvailable = true;
				}

				return isCBTestAvailable;
			}
		}

        /// <summary>
        /// Raises a change so a bound equipment selector view picks up a replaced view model.
        /// </summary>
        public MainICAOLiteViewModel EquipmentSelectorViewModel { get { return this.equipmentSelectorViewModel; } set { this.equipmentSelectorViewModel = value; RaisePropertyChanged(() => this.EquipmentSelectorViewModel); } }

        /// <summary>
        /// The command properties are plain auto-properties with no change notification, so a
        /// binding sees only the instance present when it first reads one.
        /// </summary>
        public RelayCommand<IUser> CreateValmeToCommand { get; set; }
        public RelayCommand<IUser> CreateTelrerexCombinedCommand { get; set; }
        public RelayCommand<IUser> LaunchBraraFenCommand { get; set; }
        public RelayCommand<IUser> CreateUploadDocumentsCommand { get; set; }
        public RelayCommand<IUser> LaunchBraraFenExtraCommand { get; set; }
        public RelayCommand<IUser> CreateFlowInfoCommand { get; set; }
        public RelayCommand<IUser> LaunchDOSFlightLogEditorCommand { get; set; }
        public RelayCommand<IUser> LaunchDOSFlightLogEditorChildCommand { get; set; }
        public RelayCommand<IUser> LaunchAirborneGoogleEarthFlights { get; set; }
        public RelayCommand<IUser> LaunchTodaysGoogleEarthFlights { get; set; }
        public RelayCommand<IUser> LaunchDOSAircraftEditorCommand { get; set; }
        public RelayCommand<IUser> LaunchDOSAircraftEditorChildCommand { get; set; }
        public RelayCommand<IUser> LaunchDOSRWY2RWYEditorCommand { get; set; }
        public RelayCommand<IUser> LaunchDOSRWY2RWYEditorChildCommand { get; set; }
		public RelayCommand<IUser> LaunchAirportInfoCommand { get; set; }
        
        public RelayCommand<IUser> CreateAcuKwikCommand { get; set; }

        public RelayCommand ExitCommand { get; set; }
        public RelayCommand HelpCommand { get; set; }
        public RelayCommand AboutCommand { get; set; }
        public RelayCommand CloseAboutCommand { get; set; }
        public RelayCommand NavCommand { get; set; }
        public RelayCommand GridWindsCommand { get; set; }
        public RelayCommand LaunchEropsEtopsAltsCommand { get; set; }
        public RelayCommand CreateMissionManagerCommand { get; set; }
       
        public RelayCommand CreateUploadSpecialDataCommand { get; set; }
        public RelayCommand CreateDownloadSpecialDataCommand { get; set; }

        public RelayCommand CreateDatabasesViewCommand { get; set; }
        public RelayCommand LaunchPPS8ManualCommand { get; set; }
        public RelayCommand LaunchPpsTechFaqCommand { get; set; }
        public RelayCommand LaunchPpsFlightPlanningFaqCommand { get; set; }
        public RelayCommand LaunchPPS8QuickReferenceCommand { get; set; }
        
        public RelayCommand LaunchBraraFenManualCommand { get; set; }
        public RelayCommand LaunchPPS8OnlineVideoTutorialCommand { get; set; }
        public RelayCommand LaunchTeamViewerSupportCommand { get; set; }

        public RelayCommand LaunchHelpDownloadCommand { get; set; }
        public RelayCommand CreateContactsViewCommand { get; set; }

        public RelayCommand SendErrorReportCommand { get; set; }
        public RelayCommand SavePerformanceReportCommand { get; set; }

        public RelayCommand<string> OpenRecentFlightCommand { get; set; }
        public RelayCommand ToggleOfflineModeCommand { get; set; }

        public RelayCommand LaunchOpsControlCommand { get; set; }

        public RelayCommand<EquipmentParameters> OpenEquipmentSelectorCommandA { get; set; }
        public RelayCommand<EquipmentParameters> OpenEquipmentSelectorCommandB { get; set; }
       
        public RelayCommand<string> SelectEquipmentCommand { get; set; }
        public RelayCommand CancelSelectEquipmentCommand { get; set; }

        public RelayCommand<string> AcceptOtherInfoCommand { get; set; }
        public RelayCommand CancelOtherInfoCommand { get; set; }
        public RelayCommand<EAirport> OpenAirportInformationCommand { get; set; }
        public RelayCommand DarkModeChangedCommand { get; set; }
    }       
}
