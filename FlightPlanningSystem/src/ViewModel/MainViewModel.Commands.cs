using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using FlightPlanningSystem.Messages;
using GalaSoft.MvvmLight.Messaging;
using SelnoTix.UIUtilities.ASMessageBox;
using System;
using SelnoTix.Domain.Configurations.UserRights;
using GalaSoft.MvvmLight.Command;
using Ionic.Zip;
using System.Windows.Threading;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIInfrastructure.Ribbon;
using System.IO;
using SelnoTix.Utility.ASPerformanceReport;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.UIUtilities;
using SelnoTix.Domain.Configurations;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using ASConfiguration;
using FlightPlanningSystem.ErrorReport;
using SelnoTix.UIInfrastructure;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using System.Windows;
using SelnoTix.UIUtilities.ASEquipmentsSelector;
using System.Windows.Controls;
using SelnoTix.FlightPlanning;

namespace FlightPlanningSystem.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// See http://www.galasoft.ch/mvvm/getstarted
    /// </para>
    /// </summary>
    public partial class MainViewModel : ASViewModelBase, SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.IObserver
    {

        #region Private methods

        /// <summary>
        /// Initialize commands.
        /// </summary>
        private void InitializeCommands()
        {
            CreateValmeToCommand = new RelayCommand<IUser>(CreateValmeTo, DoCreateValmeToCanExecute);
            CreateTelrerexCombinedCommand = new RelayCommand<IUser>(CreateTELREREXCombinedViewer, DoCreateValmeToCanExecute);
            LaunchBraraFenCommand = new RelayCommand<IUser>(LaunchBraraFen, DoLaunchBraraFenCanExecute);
            LaunchBraraFenExtraCommand = new RelayCommand<IUser>(LaunchBraraFenExtra, DoLaunchBraraFenExtraCanExecute);
            LaunchDOSFlightLogEditorCommand = new RelayCommand<IUser>(LaunchDOSFlightLogEditor, DoLaunchDOSFlightLogEditorCanExecute);
            // The child command shares the execute method with the main command and differs only
            // in its CanExecute check.
            LaunchDOSFlightLogEditorChildCommand = new RelayCommand<IUser>(LaunchDOSFlightLogEditor, DoLaunchDOSFlightLogEditorChildCanExecute);
            LaunchDOSAircraftEditorCommand = new RelayCommand<IUser>(LaunchDOSAircraftEditor, DoLaunchDOSAircraftEditorCanExecute);
            LaunchDOSAircraftEditorChildCommand = new RelayCommand<IUser>(LaunchDOSAircraftEditor, DoLaunchDOSAircraftEditorChildCanExecute);
            LaunchDOSRWY2RWYEditorChildCommand = new RelayCommand<IUser>(LaunchDOSRWY2RWYEditor, DoLaunchDOSRWY2RWYEditorChildCanExecute);
            LaunchDOSRWY2RWYEditorCommand = new RelayCommand<IUser>(LaunchDOSRWY2RWYEditor, DoLaunchDOSRWY2RWYEditorCanExecute);
            ExitCommand = new RelayCommand(DoExit, DoExitCanExecute);
            HelpCommand = new RelayCommand(DoHelp);
			AboutCommand = new RelayCommand(DoAbout);
            CloseAboutCommand = new RelayCommand(DoCloseAbout);
            NavCommand = new RelayCommand(DoNav, DoNavCanExecute);
            GridWindsCommand = new RelayCommand(DoGridWinds, DoGridWindsCanExecute);

            LaunchPPS8ManualCommand = new RelayCommand(LaunchPPS8Manual, DoLaunchPPS8ManualCanExecute);
            LaunchPpsTechFaqCommand = new RelayCommand(LaunchPpsTechFaq, DoLaunchPpsTechFaqCanExecute);
            LaunchPpsFlightPlanningFaqCommand = new RelayCommand(LaunchPpsFlightPlanningFaq, DoLaunchPpsFlightPlanningFaqCanExecute);
            LaunchPPS8QuickReferenceCommand = new RelayCommand(LaunchPPS8QuickReference, DoLaunchPPS8QuickReferenceCanExecute);
            LaunchBraraFenManualCommand = new RelayCommand(LaunchBraraFenManual, DoLaunchBraraFenManualCanExecute);
            LaunchPPS8OnlineVideoTutorialCommand = new RelayCommand(LaunchPPS8Tutorial1, DoLaunchPPS8Tutorial1CanExecute);
            LaunchTeamViewerSupportCommand = new RelayCommand(LaunchTeamViewerSupport, DoLaunchTeamViewerSupportCanExecute);
            LaunchHelpDownloadCommand = new RelayCommand(LaunchHelpDownload, DoLaunchHelpDownloadCanExecute);

            CreateContactsViewCommand = new RelayCommand(CreateContactsView, DoCreateContactsViewCanExecute);
            // The command calls a static method directly, so sending an error report does not
            // depend on this view model's state.
            SendErrorReportCommand = new RelayCommand(SubmitErrorReportViewModel.CreateAndSendErrorReport);
            SavePerformanceReportCommand = new RelayCommand(SavePerformanceReport, SavePerformanceReportCanExecute);
            OpenRecentFlightCommand = new RelayCommand<string>((fullPath) =>
            {
                // The selected recent entry's full path is passed to OpenDraftFlight.
                OpenDraftFlight(fullPath);
            }); ;
            ToggleOfflineModeCommand = new RelayCommand(DoToggleOfflineMode);

            LaunchOpsControlCommand = new RelayCommand(LaunchOpsControl, DoLaunchOpsControlCanExecute);

            OpenEquipmentSelectorCommandA = new RelayCommand<EquipmentParameters>(OpenEquipmentSelectorAChildWindow);
            OpenEquipmentSelectorCommandB = new RelayCommand<EquipmentParameters>(OpenEquipmentSelectorBChildWindow);
            
            SelectEquipmentCommand = new RelayCommand<string>(SelectEquipment);
            CancelSelectEquipmentCommand = new RelayCommand(CancelSelectEquipment);

            AcceptOtherInfoCommand = new RelayCommand<string>(AcceptOtherInfo);
            CancelOtherInfoCommand = new RelayCommand(CancelOtherInfo);

            OpenAirportInformationCommand = new RelayCommand<EAirport>(OpenAirportInformationChildWindow);

            DarkModeChangedCommand = new RelayCommand(ChangeColorMode);
        }

        #endregion

        #region Command methods

        private string CreateSelectionCriteria(String name, String fromDate)
        {
            // This builds a DotNetZip selection expression, for example "name = *.txt AND mtime >=
            // 2024-03-04". The zip then takes only files with that name pattern modified on or
            // after the date.
            return String.Format("name = {0} AND mtime >= {1}", name, fromDate);
        }

        /// <summary>
        /// Creates a zip-package from log-files, communication data and other resources that could be of interest for an debug/error report and send it to system assistance.
        /// 
        /// Zip package is stored on the desktop.
        /// </summary>
        private void CreateErrorReportFile()
        {
            try
            {
                // This method runs on a worker thread. The busy box is driven through Messenger
                // messages, and the finally block always sends ShouldShow = false, even after an
                // error.
                Messenger.Default.Send(new BusyBoxMessage() { ShouldShow = true, Message = "Gathering and compressing data for debug purposes. \nThis may take a while. Please wait.", Title = "Preparing debug data" });

                var desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The file name has minute resolution, for example "FlightPlanningDebug
                // 05-03-24T14-07.zip" on the desktop. A second report in the same minute deletes
                // and replaces the earlier zip.
                var file = string.Format("{0}\\{1}{2}{3}", desktopFolder, "FlightPlanningDebug ", DateTime.Now.ToString("dd-MM-yy'T'HH-mm"), ".zip");

                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                var appSettings = EApplication.GenericInstance.ApplicationSettings;
                IUser user = appSettings.GetCurrentUser();
                var userSettings = EApplication.UserInstance(user).UserSettings;

                // The cut-off is the calendar date one day back, formatted yyyy-MM-dd. It is the
                // lower bound on file modification time for the communication files below.
                var notOlderThan = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");

                var communicationsDataFolder = appSettings.TempPPSCommunicationsFolder.Path;

                using (var zip = new ZipFile() { CompressionLevel = Ionic.Zlib.CompressionLevel.Default })
                {
                    if (Directory.Exists(communicationsDataFolder))
                    {
                        var communicationsDataFolderFilterSpec = string.Format("PPS Communication data (from {0}...)", notOlderThan);
                        // Each extension is selected separately with the same date bound. The
                        // final true recurses into subfolders, and every match goes under the one
                        // archive folder named by the filter spec.
                        zip.AddSelectedFiles(CreateSelectionCriteria("*.txt", notOlderThan), communicationsDataFolder, communicationsDataFolderFilterSpec, true);
                        zip.AddSelectedFiles(CreateSelectionCriteria("*.xml", notOlderThan), communicationsDataFolder, communicationsDataFolderFilterSpec, true);
                        zip.AddSelectedFiles(CreateSelectionCriteria("*.pps", notOlderThan), communicationsDataFolder, communicationsDataFolderFilterSpec, true);
                        zip.AddSelectedFiles(CreateSelectionCriteria("*.flt", notOlderThan), communicationsDataFolder, communicationsDataFolderFilterSpec, true);
                    }

                    // Text files from the program folder are added recursively with no date limit.
                    zip.AddSelectedFiles("*.txt", appSettings.ProgramFilesPath.Path, "Program Files (txt only)", true);

                    if (Directory.Exists(LogFileHelper.GetLogFilePath()))
                    {
                        // Both log locations are added under the same archive folder "Log files".
                        // Each is added only if the directory exists.
                        zip.AddDirectory(LogFileHelper.GetLogFilePath(), "Log files");
                    }

                    if (Directory.Exists(LogFileHelper.GetGroupDownloadLogFilePath()))
                    {
                        zip.AddDirectory(LogFileHelper.GetGroupDownloadLogFilePath(), "Log files");
                    }

                    // The zip is saved and disposed before the upload starts, so the uploader
                    // reads a complete file.
                    zip.Save(file);
                }

                Messenger.Default.Send(new BusyBoxMessage() { ShouldShow = true, Message = "Sending data to SelnoTix. \nThis may take a while. Please wait.", Title = "Transmitting debug data" });

                ErrorFileUploadRequest fileUploadRequest = new ErrorFileUploadRequest
                {
                    User = user,
                    FileName = file,
                    ProductName =  ApplicationTitleString,
                    MachineName = Environment.MachineName,
                    ProductVersion = ApplicationVersionString,
                    ErrorSubject = "Error report file from PPS8",
                    ErrorText = "Error report file uploaded from a PPS8 client",
                };

                // The upload uses the saved zip's full path. Any exception from zipping or
                // uploading is logged and shown in a message box instead of propagating off the
                // worker thread.
                ErrorFileUploader.Instance().UploadErrorFile(fileUploadRequest);
            }
            catch (Exception ex)
            {
                SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError(
                    "Unable to create debug package",
                    ex);

                SelnoTix.UIUtilities.ASMessageBox.WpfMessageBox.Show(
                    "An unknown error occurred while trying to create debug package. Please manually inspect the system log file",
                    "Unspecified error",
                    MessageBoxButton.OK,
                    SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Error);
            }
            finally
            {
                Messenger.Default.Send(new BusyBoxMessage() { ShouldShow = false });
            }
        }

        /// <summary>
        /// Create and launch a new thread to handle sending error report.
        /// This makes it non blocking for the calling thread
        /// </summary>
        public void SendErrorReport()
        {
            // CreateErrorReportFile runs on its own thread so the zip and upload do not block the
            // UI. The GUID suffix keeps the name of each report thread distinct when several are
            // started.
            var workerThread = new Thread(CreateErrorReportFile) { Name = "MainViewModel.SendErrorReport" + Guid.NewGuid().ToString() };
            workerThread.Start();
        }

        /// <summary>
        /// Set offline mode.
        /// </summary>
        private void DoToggleOfflineMode()
        {
            // Toggling offline mode changes the result of every CanExecute that checks
            // OfflineModeEnabled. The property change notifications let the bound UI refresh its
            // text and command states.
            EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled = !EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled;
            RaisePropertyChanged(() => OfflineModeString);
            RaisePropertyChanged(() => OfflineModeEnabled);
            RaisePropertyChanged("CanExecute");
        }
        #endregion

        #region Command can execute methods
        
        [DebuggerStepThrough]
        public void DoNav()
        {
        }

        [DebuggerStepThrough]
        public bool DoNavCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public void DoGridWinds()
        {
        }

        [DebuggerStepThrough]
        public bool DoGridWindsCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Always allows closing program.
        /// </summary>
        /// <returns>always true</returns>
        [DebuggerStepThrough]
        public bool DoExitCanExecute()
        {
            return true;
        }
        #region Can always be executed ON line or OFF line

        /// <summary>
        /// Determines whether this instance [can execute create TELREREX FPL viewer] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute create TELREREX FPL viewer] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoCreateValmeToCanExecute(IUser user)
        {
            // This command is only available while offline mode is off, because the viewer needs
            // the online service. The user argument is not consulted.
            return EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled == false;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch crew briefing] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch crew briefing] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchBraraFenCanExecute(IUser user)
        {
            return EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled == false;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch airport suitability] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch airport suitability] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchAirportSuitabilityCanExecute(IUser user)
        {
            return EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled == false;
        }

        /// <summary>
        /// Determines whether this instance [can execute create mission manager].
        /// </summary>
        /// <returns>
        ///   always <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoCreateMissionManagerCanExecute()
        {
            // This always returns false, so a command bound to it can never run.
            return false;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch crew briefing extra] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch crew briefing extra] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchBraraFenExtraCanExecute(IUser user)
        {
            return EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled == false;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch DOS flight log editor] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch DOS flight log editor] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchDOSFlightLogEditorCanExecute(IUser user)
        {
            bool allow = true;
            // The admin right is checked only when a user name is present. Otherwise the command
            // stays enabled. The user parameter is not used; CurrentUser is checked.
            if (CurrentUser.UserName != null)
            {
                allow = MUserRightsManager.Instance.IsRight(CurrentUser.UserName.UserName, CurrentUser.Password, (EUserRightType.Admin));
            }
            return allow;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch DOS flight log editor child] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch DOS flight log editor child] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchDOSFlightLogEditorChildCanExecute(IUser user)
        {
            bool allow = true;
            if (CurrentUser.UserName != null)
            {
                allow = MUserRightsManager.Instance.IsRight(CurrentUser.UserName.UserName, CurrentUser.Password, (EUserRightType.Admin));
            }
            return allow;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch DOS aircraft editor] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch DOS aircraft editor] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchDOSAircraftEditorCanExecute(IUser user)
        {
            bool allow = true;
            if (CurrentUser.UserName != null)
            {
                allow = MUserRightsManager.Instance.IsRight(CurrentUser.UserName.UserName, CurrentUser.Password, (EUserRightType.Admin));
            }
            return allow;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch DOS aircraft editor child] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch DOS aircraft editor child] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchDOSAircraftEditorChildCanExecute(IUser user)
        {
            bool allow = true;
            if (CurrentUser.UserName != null)
            {
                allow = MUserRightsManager.Instance.IsRight(CurrentUser.UserName.UserName, CurrentUser.Password, (EUserRightType.Admin));
            }
            return allow;
        }


        /// <summary>
        /// Determines whether this instance [can execute do launch RWY2RWY editor] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch RWY2RWY editor] the specified user; otherwise, <c>false</c>.
        /// </returns>
        public bool DoLaunchDOSRWY2RWYEditorCanExecute(IUser user)
        {
            if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
            {
                return false;
            }

            // A null parameter falls back to CurrentUser. The child variant below does not fall
            // back and returns false for a null user instead.
            if (user == null)
            {
                user = CurrentUser;
            }

            if (user == null)
            {
                return false;
            }

            bool canAccessModule = true;
            // The command is unavailable when there is no licence, no module list, or no
            // RunwayToRunway module. The admin right is checked only after the licence passes.
            SelnoTix.Domain.ASInterfaces.UserInterfaces.IUserLicense license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, true);
            if ((license == null) || license.LicensedModules == null || !license.LicensedModules.RunwayToRunway)
            {
                return false;
            }

            // With no user name the admin check is skipped, and access stays true once the licence
            // has passed.
            if (user.UserName != null)
            {
                canAccessModule = MUserRightsManager.Instance.IsRight(user.UserName.UserName, user.Password, (EUserRightType.Admin));
            }

            return canAccessModule;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch RWY2RWY editor child] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch RWY2RWY editor child] the specified user; otherwise, <c>false</c>.
        /// </returns>
        public bool DoLaunchDOSRWY2RWYEditorChildCanExecute(IUser user)
        {
            if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
            {
                return false;
            }

            if (user == null)
            {
                return false;
            }

            bool canAccessModule = true;
            SelnoTix.Domain.ASInterfaces.UserInterfaces.IUserLicense license = EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, true);
            if ((license == null) || license.LicensedModules == null || !license.LicensedModules.RunwayToRunway)
            {
                return false;
            }

            if (user.UserName != null)
            {
                canAccessModule = MUserRightsManager.Instance.IsRight(user.UserName.UserName, user.Password, (EUserRightType.Admin));
            }

            return canAccessModule;
        }

        /// <summary>
        /// Determines whether this instance [can execute create databases view].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute create databases view]; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoCreateDatabasesViewCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch route editor] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch route editor] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchRouteEditorCanExecute(IUser user)
        {
            bool allow = true;
            if (CurrentUser.UserName != null)
            {
                allow = MUserRightsManager.Instance.IsRight(CurrentUser.UserName.UserName, CurrentUser.Password, (EUserRightType.Admin));
            }
            return allow;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch route editor child] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch route editor child] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchRouteEditorChildCanExecute(IUser user)
        {
            bool allow = true;
            if (CurrentUser.UserName != null)
            {
                allow = MUserRightsManager.Instance.IsRight(CurrentUser.UserName.UserName, CurrentUser.Password, (EUserRightType.Admin));
            }
            return allow;
        }

        /// <summary>
        /// Determines whether this instance [can execute do launch airport info] the specified user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch airport info] the specified user; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchAirportInfoCanExecute(IUser user)
        {
            return EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled == false;
        }

        [DebuggerStepThrough]
        public bool DoLaunchPPS8ManualCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchPpsTechFaqCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchPpsFlightPlanningFaqCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchPPS8QuickReferenceCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchBraraFenManualCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchPPS8Tutorial1CanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchTeamViewerSupportCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoLaunchHelpDownloadCanExecute()
        {
            return true;
        }

        [DebuggerStepThrough]
        public bool DoCreateContactsViewCanExecute()
        {
            return true;
        }

        #endregion
        #region Can only be executed ON line because they launch Web based functionality

        /// <summary>
        /// Determines whether this instance [can execute do launch ops control].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute do launch ops control]; otherwise, <c>false</c>.
        /// </returns>
        [DebuggerStepThrough]
        public bool DoLaunchOpsControlCanExecute()
        {
            return EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled == false;
        }

        #endregion

        #endregion

        /// <summary>
        /// Exit the application.
        /// </summary>
        public void DoExit()
        {
            // When CanClose is false the exit is ignored entirely: no tab is closed and no
            // shutdown marker is written.
            if (!CanClose)
            {
                return;
            }

            // Each tab's view model gets OnClose before the shutdown marker is written and the
            // application stops. Tabs whose DataContext is not an ASMainViewModelBase are skipped.
            foreach (UserControl tabContent in TabbedContentCollection)
            {
                var tabbedContent = tabContent.DataContext as ASMainViewModelBase;
                if (tabbedContent != null)
                {
                    tabbedContent.OnClose();
                }
            }

            // The timestamp is written only on this path. LastPPS8ShutdownStateOK clears the value
            // at startup, so if the next launch does not find it set, the session is treated as an
            // unexpected shutdown and an error report is raised.
            ErrorReportHelper.SetPPS8ShutdownState(DateTime.Now.ToString());

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Check if the last time PPS8 exited the shutdown was performed correctly or not.
        /// </summary>
        private Boolean LastPPS8ShutdownStateOK()
        {
            Boolean res = true;
            try
            {
                res = ErrorReportHelper.LastPPS8ShutdownStateOK;
                if (!res)
                {
                    m_Log.CriticalError("UNEXPECTED shutdown of PPS8 - Create and send an 'Error report' to SELNOTIX...");
                    HandleErrorReport(CurrentUser, ErrorReportType.UnexpectedShutdown);
                }

                // The marker is cleared after it has been checked, so the current session counts
                // as unclean until DoExit writes a new timestamp. A crash or kill before then is
                // reported on the next start.
                ErrorReportHelper.SetPPS8ShutdownState(string.Empty);
            }
            catch (Exception ex)
            {
                m_log.CriticalError("LastPPS8ShutdownStateOK - Error in handling Error report", ex);
                // If reading or reporting fails, the result is false, so the caller sees the last
                // shutdown as not confirmed rather than silently OK.
                res = false;
            }

            return res;
        }


        public void HandleErrorReport(IUser user, ErrorReportType reportType)
        {
            ErrorReportDataObject data = new ErrorReportDataObject(user, reportType);
            var errorReportHandler = new ErrorReportHandler();
            // The handler is a fresh local instance. Its completion event is the only path back
            // into this view model, so the subscription must happen before HandleErrorReport is
            // called.
            errorReportHandler.ErrorHandlingDoneEvent += new ErrorReportHandler.ErrorHandlingDoneDelegate(HandleErrorReportIsDone);
            errorReportHandler.HandleErrorReport(data);
        }

        private void HandleErrorReportIsDone(string result)
        {
            m_Log.InfoFormat("CreateErrorReportFileAndSendReport - {0}", result);

            // Start the temporary file cleaner
            InitializeTempFileCleaner();
        }

        /// <summary>
        /// Help command for the ribbon.
        /// </summary>
        public void DoHelp()
        {
            var myAssembly = Assembly.GetExecutingAssembly();
            AssemblyName myAssemblyName = myAssembly.GetName();

            // The message shows the executing assembly's name together with the version reported
            // by ASAssemblyInfoHelperLocator.
            WpfMessageBox.Show(string.Format("{0} ({1})", myAssemblyName.Name, ASAssemblyInfoHelperLocator.Helper.Version), "Help!", MessageBoxButton.OK);
        }

        /// <summary>
        /// About command for the ribbon.
        /// </summary>
        public void DoAbout()
        {
            ShowAbout = true;
        }

        /// <summary>
        /// Close about command for the ribbon.
        /// </summary>
        public void DoCloseAbout()
        {
            ShowAbout = false;
        }

        public void ChangeColorMode()
        {
            DisplaySettings displaySettings = new DisplaySettings();
            // This flips between "Dark" and "Default". Any stored mode other than "Dark" switches
            // to Dark. The choice is saved before the resources are reloaded.
            isDarkMode = displaySettings.DisplayMode == "Dark";
            displaySettings.DisplayMode = isDarkMode ? "Default" : "Dark";
            displaySettings.SaveSettings();

            // Add updated display settings
            Application.Current.Resources.MergedDictionaries.Add(
                displaySettings.GetResourceDictionary());
            displaySettings.LoadSettings();

            // Dynamically update UI for images and buttons that depends on colors mode
            UpdateRibbonButtons(isDarkMode);
            // Ribbon buttons, guide icons, map URLs and the page source depend on the mode, so
            // they are refreshed explicitly rather than through resource lookup.
            UpdateGuideIcons(isDarkMode);
            UpdateMapUrls(isDarkMode);
            RaisePropertyChanged(() => ConstantPageSource);
        }

        /// <summary>
        /// Saves the performance report.
        /// </summary>
        public void SavePerformanceReport()
        {
            PerformanceReportLogger.SavePerformanceReport();
        }

        /// <summary>
        /// Determines whether this instance [can execute save performance report].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can execute save performance report]; otherwise, <c>false</c>.
        /// </returns>
        public bool SavePerformanceReportCanExecute()
        {
            // The save command is enabled only when performance reporting is turned on in
            // PerformanceReportLogger.
            return PerformanceReportLogger.UsePerformanceReport;
        }
        public bool IsSavePerformanceReport
        {
            get
            {
                // This exposes the same condition as the command's CanExecute for binding, for
                // example to show or hide the menu entry.
                return SavePerformanceReportCanExecute();
            }
        }

        /// <summary>
        /// Launch Crew Briefing.
        /// </summary>
        public void LaunchBraraFen(IUser user = null)
        {
            using (new WindowWaitCursor())
            {

                // Online mode is required because the link comes from the control panel web
                // service.
                if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
                {
                    WpfMessageBox.Show("You must be online to use this function.");
                    return;
                }

                // A null user falls back to the application's current user before its credentials
                // are checked.
                if (user == null)
                {
                    user = EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
                }

                if (user.IsValid == false)
                {
                    WpfMessageBox.Show("Invalid user credentials");
                    return;
                }

                string link = "";

                try
                {
                    // The link is fetched per user from the control panel service. It is then
                    // opened with Process.Start, which hands it to the default browser.
                    link = WebServiceFactoryFacade.GetControlPanelService().GetBraraFenFlightMenuLink(user);
                }
                catch (Exception ex)
                {
                    string errorMessage = "Error connecting to BraraFen";
                    SelnoTix.Utility.ASErrorHandling.ASLogManager.Instance.GetLogger(typeof(MainViewModel)).Warning(errorMessage, ex);
    
                    WpfMessageBox.Show(
                        "Failed to connect to Crew Briefing. Please try manually opening crew briefing through your browser or contact SELNOTIX",
                        errorMessage,
                        MessageBoxButton.OK,
                        SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Error);
                }

                try
                {
                    // Process.Start is wrapped separately so that a browser launch failure gets
                    // its own message and critical log entry, distinct from a service failure.
                    Process.Start(link);
                }
                catch (Exception ex)
                {
                    var errorMessage = "Failed to start Crew Briefing link";
                    WpfMessageBox.Show(
                        "Failed to start your web browser. Please try manually opening crew briefing or contact SELNOTIX",
                        errorMessage,
                        MessageBoxButton.OK,
                        SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Error);

                    m_log.CriticalError(errorMessage, ex);
                }

            }
        }

        /// <summary>
        /// Launch Crew Briefing.
        /// </summary>
        public void LaunchBraraFenExtra(IUser user = null)
        {
            using (new WindowWaitCursor())
            {
                if (EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
                {
                    WpfMessageBox.Show("You must be online to use this function.");
                    return;
                }

                if (user == null)
                {
                    user = EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
                }

                if (user.IsValid == false)
                {
                    WpfMessageBox.Show("Invalid user credentials");
                    return;
                }

                string link = "";

                try
                {
                    // Unlike LaunchBraraFen, a failure here is shown to the user and then
                    // rethrown to the caller.
                    link = WebServiceFactoryFacade.GetControlPanelService().GetBraraFenExtraLink(user);
                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show(ex.Message, "Unable to get link from Server", MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Information);
                    throw ex;
                }

                try
                {
                    Process.Start(link);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Create and open new telrerex view.
        /// </summary>
        /// <param name="user">he user.</param>
        public void CreateValmeTo(IUser user = null)
        {
            CreateTelrerexViewer(user, true);
        }

        /// <summary>
        /// Create and open new telrerex view.
        /// </summary>
        /// <param name="user">he user.</param>
        public void CreateTELREREXCombinedViewer(IUser user = null)
        {
            CreateTelrerexViewer(user, true);
        }


    }
}
