/*
 * Handles opening modules, choosing and checking the current user and account, and exposing user
 * lists, recent draft flights and NAV cycle data for binding. Module requests create a module from
 * its specification; user-dependent ones go through ModuleLogInViewModel and only reach OpenModule
 * after a successful login. A user picked in the user list goes through LogInViewModel and then
 * SetCurrentUser, which validates the user and the shared data directories before writing the
 * choice to the application settings. The methods share the cached user list m_CBUsers,
 * m_currentAccount, the firstTime flag, the m_HaveAnyUserDependentModulesBeenLoaded cache and the
 * lazily built m_NavCycles.
 */
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.Configurations.Exceptions;
using SelnoTix.Domain.DraftFlight;
using SelnoTix.Domain.DraftFlight.Entity;
using SelnoTix.FlightPlanning;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.UIUtilities.NavCycleSelector;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using ASInterfaces.UserInterfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Unity;
using Unity.Resolution;


namespace FlightPlanningSystem.ViewModel
{
	public partial class MainViewModel : ASViewModelBase, IObserver
	{
		/// <summary>
		/// Chooses the creation path by specification kind. If the specification is neither kind,
		/// or TryCreateModule leaves module null, nothing opens and no message is shown.
		/// </summary>
		public void OpenFromModuleSpecification(IModuleSpecification moduleSpec, IUser user = null)
		{
			IModule module = null;
			if (moduleSpec is IUserDependentModuleSpecification)
			{
				// An explicit user always wins; the default user instance is only a fallback when
				// the caller passed none.
				if (user == null && ASConfiguration.EApplication.DefaultUserInstance != null)
				{
					user = ASConfiguration.EApplication.DefaultUserInstance.User;
				}
				TryCreateModule(moduleSpec as IUserDependentModuleSpecification, user, out module);
			}
			else if (moduleSpec is INonUserDependentModuleSpecification)
			{
				TryCreateModule(moduleSpec as INonUserDependentModuleSpecification, out module);
			}
			if (module != null)
			{
				IUserDependentModule value = module as IUserDependentModule;
				if (value != null)
				{
					ModuleLogInViewModel.Module = value;
					// Opening is deferred to the login callback, so a failed or cancelled login
					// never opens the module.
					ModuleLogInViewModel.AfterSuccessfullLogIn = delegate
					{
						OpenModule(module);
					};
					// While no user-dependent module has been opened yet, cancelling this login
					// shuts the application down; once one has been opened, cancel has no extra
					// action.
					if (!HaveAnyUserDependentModulesBeenLoaded())
					{
						ModuleLogInViewModel.AfterCancel = delegate
						{
							System.Windows.Application.Current.Shutdown();
						};
					}
					else
					{
						ModuleLogInViewModel.AfterCancel = null;
					}
					ModuleLogInViewModel.PerformLogIn(value.AssociatedUser, true);
					// Cleared here as in the SelectedCurrentUser setter, so later user selections
					// pass true to PerformLogIn.
					firstTime = false;
				}
				else
				{
					OpenModule(module);
				}
			}
		}

		/// <summary>
		/// The result is cached once it is true and never goes back to false, even if those modules
		/// are later closed. A null or empty m_openModules gives false without caching, so the
		/// lists are scanned again on the next call.
		/// </summary>
		private bool HaveAnyUserDependentModulesBeenLoaded()
		{
			if (m_HaveAnyUserDependentModulesBeenLoaded)
			{
				return true;
			}
			Dictionary<Type, List<IModule>> openModules = m_openModules;
			if (openModules == null || !openModules.Any())
			{
				return false;
			}
			m_HaveAnyUserDependentModulesBeenLoaded = (from moduleList in m_openModules.Values.SelectMany((List<IModule> moduleList) => moduleList)
			select moduleList).OfType<IUserDependentModule>().Any();
			return m_HaveAnyUserDependentModulesBeenLoaded;
		}

		/// <summary>
		/// Matches users by the user name string, not by reference. If the module's user is not in
		/// CBUsers, the list is rebuilt from the installed users and searched again; if it is still
		/// missing, the current user stays unchanged without any message.
		/// </summary>
		private void SetCurrentUserFromModule(IModule module)
		{
			IUserDependentModule userModule = module as IUserDependentModule;
			if (userModule != null)
			{
				IUser iUser = CBUsers.FirstOrDefault((IUser u) => u.UserName.UserName == userModule.AssociatedUser.UserName.UserName);
				if (iUser == null)
				{
					ObservableCollection<IUser> source = new ObservableCollection<IUser>(from u in ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers()
					orderby u.UserName.UserName
					select u);
					ObservableCollection<IUser> observableCollection = new ObservableCollection<IUser>();
					if (source.Count() > 0)
					{
						foreach (IUser item in source)
						{
							observableCollection.Add(item);
						}
					}
					// Writes the field directly, so no CBUsers change is raised here;
					// SetCurrentUser raises it when it succeeds.
					m_CBUsers = observableCollection;
					InitConstantPageSource();
					iUser = CBUsers.FirstOrDefault((IUser u) => u.UserName.UserName == userModule.AssociatedUser.UserName.UserName);
				}
				if (iUser != null)
				{
					SetCurrentUser(iUser);
				}
			}
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, so only the first problem is logged
		/// and shown. User validity is checked again here when called from SetCurrentUser, which
		/// has already checked it.
		/// </summary>
		private bool CheckApplicationEnvironment(IUser user)
		{
			if (!CheckUserValidity(user))
			{
				return false;
			}
			if (!CheckCompanySharedDirectoryExistance(user, PPSDataType.ChartProject))
			{
				return false;
			}
			if (!CheckCompanySharedDirectoryExistance(user, PPSDataType.OperationsCommon))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Three checks in turn: null user, the user's own IsValid flag, then the settings check
		/// with the stored password. Each failure is logged as a critical error and, if
		/// sendCriticalError is true, also shown as a WARN message. An exception from these calls
		/// is only logged as a warning, shows nothing to the user and gives false.
		/// </summary>
		private bool CheckUserValidity(IUser user, bool sendCriticalError = true)
		{
			bool result = true;
			try
			{
				if (user == null)
				{
					ASSettingsException ex = new ASSettingsException(SeverityLevel.FATAL, "The user is missing. Please repair the application installation.", null);
					ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("CheckUserValidity resulted in a critical error", ex);
					if (sendCriticalError)
					{
						CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.WARN, ex.Message);
					}
					return false;
				}
				if (!user.IsValid)
				{
					ASSettingsException ex2 = new ASSettingsException(SeverityLevel.FATAL, $"The user: {user.UserName} is invalid. Please use the PPS8SettingsManager to edit the user.", null);
					ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("CheckUserValidity resulted in a critical error", ex2);
					if (sendCriticalError)
					{
						CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.WARN, ex2.Message);
					}
					return false;
				}
				IUserCheckResult userCheckResult = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CheckUserValidity(user, user.Password);
				if (!userCheckResult.UserCheckSucceeded)
				{
					ASSettingsException ex3 = new ASSettingsException(SeverityLevel.FATAL, $"The user: {user.UserName} is invalid. Please use the PPS8SettingsManager to edit the user. ({userCheckResult.ErrorMessage})", null);
					ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("CheckUserValidity resulted in a critical error", ex3);
					if (sendCriticalError)
					{
						CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.WARN, ex3.Message);
					}
					result = false;
				}
				return result;
			}
			catch (Exception exception)
			{
				m_log.Warning("Error while checking user validity", exception);
				result = false;
				return result;
			}
		}

		/// <summary>
		/// Unlike CheckUserValidity, this has no try block, so an exception from reading the
		/// account or the settings reaches the caller. A missing directory is always reported to
		/// the user; there is no flag to silence it.
		/// </summary>
		private bool CheckCompanySharedDirectoryExistance(IUser user, PPSDataType directoryType)
		{
			bool result = true;
			IAccount currentAccount = user.CurrentAccount;
			ASDirectory sharedDataDir = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(directoryType, currentAccount);
			if (!sharedDataDir.Exists)
			{
				ASSettingsException ex = new ASSettingsException(SeverityLevel.FATAL, $"The Company Shared Data path: '{sharedDataDir.Path}' for Account: {currentAccount.ICAO_ID} - {currentAccount.Name} doesn't exist", null);
				ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Critical error occurred during startup", ex);
				CErrorController.CInfoErrorController.Instance.SendMessage(CErrorController.CInfoErrorController.ErrorLevel.WARN, ex.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Builds a new flight specification with a fresh Guid from a TELREREX list item: airports
		/// by ATC ICAO codes, flight number and date of flight, then opens it through EditFlight.
		/// </summary>
		private void Instance_EditFlightRequestRecieved(FPLListItem item, string newRoute, string acft)
		{
			try
			{
				IUser currentUser = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
				EFlightSpecification eFlightSpecification = new EFlightSpecification(currentUser, Guid.NewGuid());
				IMAircraftRepository aircraftRepository = ASConfiguration.EApplication.UserInstance(currentUser).AircraftManager.GetAircraftRepository();
				AirportManager instance = AirportManager.GetInstance(eFlightSpecification.DepartureTime, currentUser);
				eFlightSpecification.DepartureAirport = instance.GetAirportByICAO(item.ATCDep);
				eFlightSpecification.DestinationAirport = instance.GetAirportByICAO(item.ATCDest);
				eFlightSpecification.FLTNumber = item.FLTNumber;
				eFlightSpecification.DepartureTime = item.ATCDOF;
				// acft is first tried as an aircraft identifier and then as a tail number. If both
				// return null, the InvalidOperationException lands in the first handler below, as
				// would any other InvalidOperationException raised in this block, and the message
				// names item.ATCId.
				IEAircraft eAircraft = aircraftRepository.GetAircraft(acft);
				if (eAircraft == null)
				{
					eAircraft = aircraftRepository.GetAircraftByTailNumber(acft);
					if (eAircraft == null)
					{
						throw new InvalidOperationException("Aircraft not found");
					}
				}
				// The route is only replaced when newRoute has text; otherwise the specification
				// keeps whatever route it had when it was constructed.
				if (!string.IsNullOrEmpty(newRoute))
				{
					eFlightSpecification.FlightRoute = eFlightSpecification.DestinationFlightRouteController.CreateFlightRoute(eFlightSpecification.FlightRules, newRoute);
				}
				// The as cast gives null if the state object is not an EAircraftState.
				eFlightSpecification.AircraftState = eAircraft.CreateStateObject() as EAircraftState;
				EditFlight(eFlightSpecification);
			}
			catch (InvalidOperationException exception)
			{
				string text = $"Unable to open TELREREX flight for editing. The aircraft {item.ATCId} was not found";
				ASLogManager.Instance.GetLogger(typeof(MainViewModel)).Warning(text, exception);
				WpfMessageBox.Show(text);
			}
			catch (Exception exception)
			{
				m_log.Warning("An error occurred while trying to open TELREREX flight for editing", exception);
				WpfMessageBox.Show("Unable to edit telrerex flight");
			}
		}

		/// <summary>
		/// Resolves the module from the Unity container, passing spec as the constructor parameter
		/// named "constructorArgument". The WindowWaitCursor scope is disposed after OpenModule
		/// returns or throws.
		/// </summary>
		public void EditFlight(EFlightSpecification spec)
		{
			using (new WindowWaitCursor())
			{
				FlightPlanningModule module = (FlightPlanningModule)Infrastructure.ServiceLocator.Services.Resolve(typeof(FlightPlanningModule), new ParameterOverride("constructorArgument", spec));
				OpenModule(module);
			}
		}

		/// <summary>
		/// The anonymous CurrentUserChanged handler cannot be unsubscribed, so it lives as long as
		/// the settings object. The account is only taken from the current user when the
		/// environment checks pass. CurrentUser is read here before CBUsers is set, so it comes
		/// straight from the settings.
		/// </summary>
		private void InitializeUsersAndAccounts()
		{
			ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUserChanged += delegate
			{
				RaisePropertyChanged(() => CurrentUser);
				RaisePropertyChanged(() => CurrentAccount);
			};
			if (CurrentUser != null && CheckApplicationEnvironment(CurrentUser))
			{
				m_currentAccount = CurrentUser.CurrentAccount;
			}
			ObservableCollection<IUser> source = new ObservableCollection<IUser>(from u in ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers()
			orderby u.UserName.UserName
			select u);
			ObservableCollection<IUser> observableCollection = new ObservableCollection<IUser>();
			if (source.Count() > 0)
			{
				foreach (IUser item in source)
				{
					observableCollection.Add(item);
				}
			}
			// Assigned through the property, unlike the rebuilds elsewhere, so the binding is
			// notified at once.
			CBUsers = observableCollection;
			PPSNames = new ObservableCollection<IAccount>(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledAccounts());
		}

		/// <summary>
		/// Returns the settings' current user directly until CBUsers exists. After that it returns
		/// the CBUsers entry with the same user name, so bindings get the same instance as the
		/// list, or null if there is no match.
		/// </summary>
		public IUser CurrentUser
		{
			get
			{
				if (CBUsers == null)
				{
					return ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser;
				}
				return CBUsers.FirstOrDefault((IUser u) => u.UserName.UserName == ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser.UserName.UserName);
			}
		}

		public IUser SelectedCurrentUser
		{
			get
			{
				return CurrentUser;
			}
			// Picking a user does not switch at once: it starts a login, and the switch happens
			// only in the AfterSuccessfullLogIn callback. Null is ignored.
			set
			{
				if (value == null)
				{
					return;
				}
				LogInViewModel.AssociatedUser = value;
				LogInViewModel.AfterSuccessfullLogIn = delegate
				{
					// If the logged-in user is not in the list, the list is rebuilt from the
					// installed users before switching, so CurrentUser can find it.
					if (CBUsers.FirstOrDefault((IUser u) => u.UserName.UserName == LogInViewModel.AssociatedUser.UserName.UserName) == null)
					{
						ObservableCollection<IUser> source = new ObservableCollection<IUser>(from u in ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers()
						orderby u.UserName.UserName
						select u);
						ObservableCollection<IUser> observableCollection = new ObservableCollection<IUser>();
						if (source.Count() > 0)
						{
							foreach (IUser item in source)
							{
								observableCollection.Add(item);
							}
						}
						m_CBUsers = observableCollection;
						InitConstantPageSource();
					}
					SetCurrentUser(LogInViewModel.AssociatedUser);
				};
				// Passes false on the first selection and true afterwards, since firstTime is
				// cleared right after.
				LogInViewModel.PerformLogIn(LogInViewModel.AssociatedUser, !firstTime);
				firstTime = false;
			}
		}

		/// <summary>
		/// When a check fails, raising CurrentUser makes bound controls show the unchanged settings
		/// user again.
		/// </summary>
		private void SetCurrentUser(IUser user)
		{
			if (!CheckUserValidity(user))
			{
				RaisePropertyChanged(() => CurrentUser);
				return;
			}
			if (!CheckApplicationEnvironment(user))
			{
				RaisePropertyChanged(() => CurrentUser);
				return;
			}
			// This is a reference comparison. CurrentUser returns the CBUsers instance, so picking
			// the already current entry skips the settings write but still refreshes the account
			// and notifications.
			if (user != CurrentUser)
			{
				ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser = user;
			}
			CurrentAccount = user.CurrentAccount;
			InitializeTempFileCleaner();
			RaisePropertyChanged(() => CurrentUser);
			RaisePropertyChanged(() => CurrentUserString);
			RaisePropertyChanged(() => CBUsers);
			RaisePropertyChanged(() => SelectedCurrentUser);
		}

		/// <summary>
		/// The user name with the account path in brackets, for example user "OPS" with path "ACC1"
		/// gives "OPS (ACC1)". The bracket part is left out when there is no account or the path is
		/// empty, and the result is "" when there is no current user.
		/// </summary>
		public string CurrentUserString
		{
			get
			{
				if (CurrentUser == null)
				{
					return "";
				}
				string text = CurrentUser.UserName.UserName;
				if (m_currentAccount != null && !string.IsNullOrEmpty(m_currentAccount.Path.Path))
				{
					text += $" ({m_currentAccount.Path.Path})";
				}
				return text;
			}
		}

		public ObservableCollection<IUser> CBUsers
		{
			get
			{
				return m_CBUsers;
			}
			set
			{
				m_CBUsers = value;
				RaisePropertyChanged(() => CBUsers);
			}
		}

		public ObservableCollection<IAccount> PPSNames
		{
			get
			{
				return m_PPSNames;
			}
			set
			{
				m_PPSNames = value;
				RaisePropertyChanged(() => PPSNames);
			}
		}

		public IAccount CurrentAccount
		{
			get
			{
				return m_currentAccount;
			}
			set
			{
				m_currentAccount = value;
				RaisePropertyChanged(() => CurrentAccount);
			}
		}

		/// <summary>
		/// Only RecentFlightsEmpty is refreshed. RecentDraftFlightItems asks the manager on every
		/// read anyway.
		/// </summary>
		private void RecentDraftFlightsChanged(object sender, EventArgs e)
		{
			RaisePropertyChanged(() => RecentFlightsEmpty);
		}

		public ObservableCollection<ERecentDraftFlightItem> RecentDraftFlightItems
		{
			get
			{
				return MRecentDraftFlightManager.Instance.GetRecentDraftFlights();
			}
		}

		public bool RecentFlightsEmpty
		{
			get
			{
				return RecentDraftFlightItems.Count == 0;
			}
		}

		/// <summary>
		/// Loads the file, stamps the application version and use case, builds the module directly
		/// with the current dark mode setting, and passes the draft metadata to its FlightViewModel
		/// before opening it. Aircraft data load errors show their own message; any other failure,
		/// including a null from the as casts, shows the generic one. The wait cursor is reset in
		/// finally either way.
		/// </summary>
		public void OpenDraftFlight(string filePath)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				EDraftFlightMetaData metaData;
				EFlightSpecification eFlightSpecification = new MLoadFlightplanCommand(CurrentUser, filePath).Execute(out metaData) as EFlightSpecification;
				eFlightSpecification.ApplicationVersion = ApplicationDescriptionAndVersion;
				eFlightSpecification.FlightPlanningUseCase = EFlightPlanningUseCase.OpenDraftFlight;
				FlightPlanningModule flightPlanningModule = new FlightPlanningModule(new FlightPlanningModuleSpecification(), eFlightSpecification, isDarkMode);
				(flightPlanningModule.Content.DataContext as FlightViewModel).SetDraftFlightMetaData(metaData);
				OpenModule(flightPlanningModule);
			}
			catch (ASAircraftDataLoadException ex)
			{
				m_log.CriticalError("Failed to open Draft Flight - ASAircraftDataLoadException", ex);
				WpfMessageBox.Show(ex.Message, FlightPlanningSystem.StringResources.Strings.WARN_UNABLE_TO_OPEN_DRAFTFLIGHT_TITLE, MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Warning);
			}
			catch (Exception ex)
			{
				m_log.CriticalError("Failed to open Draft Flight - Please check the stacktrace.", ex);
				WpfMessageBox.Show(FlightPlanningSystem.StringResources.Strings.WARN_UNABLE_TO_OPEN_DRAFTFLIGHT, FlightPlanningSystem.StringResources.Strings.WARN_UNABLE_TO_OPEN_DRAFTFLIGHT_TITLE, MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Warning);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Rebuilt on every read: one line per dataset sorted by ValidTo, joined by CRLF with none
		/// at the end. For example, two datasets give "NAV cycle A valid from … to …\r\nNAV cycle B
		/// …". Dates use the current culture's short format, and the result is "" when no datasets
		/// are installed.
		/// </summary>
		public string NAVString
		{
			get
			{
				string format = "NAV cycle {0} valid from {1} to {2}";
				string text = "";
				foreach (INAVDataSet item in from n in ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetAllNAVDataSets()
				orderby n.ValidTo
				select n)
				{
					if (text.Length != 0)
					{
						text += "\r\n";
					}
					text += string.Format(format, item.Name.ToUpperInvariant(), item.ValidFrom.ToShortDateString(), item.ValidTo.ToShortDateString());
				}
				return text;
			}
		}

		/// <summary>
		/// Built once, sorted by ValidTo and then CreateDate, and cached in m_NavCycles. This
		/// getter never refreshes it, so datasets installed later do not appear.
		/// </summary>
		public ObservableCollection<NAVCycleViewItem> NavCycles
		{
			get
			{
				if (m_NavCycles == null)
				{
					List<NAVCycleViewItem> list = new List<NAVCycleViewItem>();
					foreach (INAVDataSet item in from n in ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetAllNAVDataSets()
					orderby n.ValidTo, n.CreateDate
					select n)
					{
						list.Add(new NAVCycleViewItem(item));
					}
					m_NavCycles = new ObservableCollection<NAVCycleViewItem>(list);
				}
				return m_NavCycles;
			}
		}

		/// <summary>
		/// Returns a new collection on each read, leaving out every cycle whose Name equals the
		/// current dataset's Name. It is empty when there is no current dataset or no cycles.
		/// </summary>
		public ObservableCollection<NAVCycleViewItem> OtherNavCycles
		{
			get
			{
				INAVDataSet currentDataset = GetCurrentNAV2DataSet();
				if (currentDataset == null || NavCycles == null || !NavCycles.Any())
				{
					return new ObservableCollection<NAVCycleViewItem>();
				}
				return new ObservableCollection<NAVCycleViewItem>(NavCycles.Where((NAVCycleViewItem c) => c.Name != currentDataset.Name));
			}
		}
	}
}
