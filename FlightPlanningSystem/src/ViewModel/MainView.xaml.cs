/*
 * Launches external programs, help pages and web tools. Opens, activates and closes module tabs,
 * and routes application events. Forwards Save, Save As, Export As and Share to the selected tab.
 * The TELREREX viewer path runs a log-in step, then an account-closed check, then writes an ini
 * file into a communications folder, and then starts the viewer with that file's path. Module
 * creation runs every environment check of a module specification before the module is built.
 * Opened modules are tracked per runtime type in m_openModules, which OpenModule and its duplicate
 * detection share with TabbedContentCollection and SelectedTabContent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelnoTix.Applications.ICAOFlightPlanningLite;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.FlightPlanning;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;
using GalaSoft.MvvmLight.Command;
using Infrastructure.Interfaces;
using Microsoft.Win32;
using MvvmFoundation.ModuleIntegration;
using ASMessageBox = SelnoTix.UIUtilities.ASMessageBox;
using ASMessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;
using UIInfrastructure = SelnoTix.UIInfrastructure;

namespace FlightPlanningSystem.ViewModel
{
    public partial class MainViewModel : ASViewModelBase, SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.IObserver
    {
        /// <summary>
        /// Starts the viewer only after a log-in succeeds: the viewer is opened from the log-in
        /// callback, not directly.
        /// </summary>
        private void CreateTelrerexViewer(ASInterfaces.UserInterfaces.IUser user = null, bool combined = false)
        {
            // With no user passed in, the viewer is opened for CurrentUser.
            if (user == null)
            {
                user = CurrentUser;
            }

            // Clears any module left from an earlier log-in before this one runs.
            ModuleLogInViewModel.Module = null;
            // The callback is set before PerformLogIn so it is already in place when the log-in
            // finishes; it captures this call's user and combined flag.
            ModuleLogInViewModel.AfterSuccessfullLogIn = () => OpenTelrerexViewer(user, combined);
            ModuleLogInViewModel.PerformLogIn(user, true);
        }

        private void OpenTelrerexViewer(ASInterfaces.UserInterfaces.IUser user = null, bool combined = false)
        {
            // The closed-account check runs against the user's current account; a Cancel from the
            // handler (after its error dialog) stops the launch.
            EnvoirementCheckResult res = new Infrastructure.EnviromenteCheck.AccountClosedCheck(user.CurrentAccount).CheckEnvironment();
            if (this.HandleEnviromenteCheck(res) == HandleEnviromenteCheckResult.Cancel)
            {
                return;
            }

            this.OpenTelrerexViewerInSeparateWindow(user, combined);
        }

        /// <summary>
        /// Opens the viewer in separate window.
        /// </summary>
        private void OpenTelrerexViewerInSeparateWindow(ASInterfaces.UserInterfaces.IUser user, bool combined)
        {
            // The message is set before any step runs, so a failure while writing the ini file,
            // looking up the directory or starting the program is rethrown as an
            // ApplicationException with this text and the original exception inside.
            string errorMessage = "";
            try
            {
                errorMessage = "Unable to run TELREREX";
                string iniFilePath = this.GenerateTELREREXIniFile(user, combined);

                // The ini path is wrapped in double quotes so a path containing spaces reaches the
                // viewer as a single argument.
                string parameters = string.Format("\"{0}\"", iniFilePath);

                string dir = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.TelrerexViewer).Path;

                // The viewer executable is started from the program directory configured for the
                // TELREREX viewer, with that directory as its working directory.
                SelnoTix.Legacy.Programs.StartProgram(System.IO.Path.Combine(dir, "ValmeTo.exe"), dir, parameters, false);

                return;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(errorMessage, ex);
            }
        }

        /// <summary>
        /// Writes two lines, USER;name and USERLIST;names, and returns the file's full path. For
        /// example, user "abc" with combined set and CBUsers "abc" and "def" gives "USER;abc" and
        /// "USERLIST;abc;def". Without combined the second line is just "USERLIST;". Each call
        /// overwrites any earlier file at the same path.
        /// </summary>
        public string GenerateTELREREXIniFile(ASInterfaces.UserInterfaces.IUser user, bool combined)
        {
            System.Text.StringBuilder fileText = new System.Text.StringBuilder();
            fileText.AppendLine(string.Format("USER;{0}", user.UserName.UserName));
            // Names are joined with ";" in CBUsers order; an empty CBUsers also yields an empty
            // list.
            var userList = combined ? string.Join(";", GetAllPPSNames()) : "";
            fileText.AppendLine(string.Format("USERLIST;{0}", userList));

            string iniPath = System.IO.Path.Combine(GetTELREREXIniFilePath(), "TELREREX.ini");

            System.IO.File.WriteAllText(iniPath, fileText.ToString());

            // The written file is checked for existence, and a plain Exception is thrown if it is
            // missing.
            if (!System.IO.File.Exists(iniPath))
            {
                throw new Exception("Error writing TELREREX ini file");
            }

            return iniPath;
        }

        /// <summary>
        /// Resolves the TELREREX subfolder of the temporary communications folder and throws
        /// ApplicationException when it does not exist, so the ini file is never written to a
        /// missing location.
        /// </summary>
        private string GetTELREREXIniFilePath()
        {
            var telrerexFolder = new SelnoTix.Utility.ASIoUtility.ASDirectory(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.TempCommunicationsFolder, "TELREREX", true);
            if (!telrerexFolder.Exists)
            {
                throw new ApplicationException("TELREREX communications folder doesn't exist");
            }
            return telrerexFolder.Path;
        }

        /// <summary>
        /// Launches the DOS flight log editor.
        /// </summary>
        /// <param name="user">The user.</param>
        public void LaunchDOSFlightLogEditor(ASInterfaces.UserInterfaces.IUser user)
        {
            // The wait cursor stays up until the launcher call returns or throws; the using block
            // restores it in both cases. Exceptions reach the caller.
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.StartDOSFlightLogEditor(user);
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        public void LaunchDOSAircraftEditor(ASInterfaces.UserInterfaces.IUser user)
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.StartDOSAircraftEditor(user);
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        /// <summary>
        /// Opens the runway-to-runway settings address in the shell. The request is refused with a
        /// message box when the application is offline, when the user is invalid, or when the
        /// user's license does not include RunwayToRunway.
        /// </summary>
        public void LaunchDOSRWY2RWYEditor(ASInterfaces.UserInterfaces.IUser user = null)
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                // The offline test comes first, so no user lookup or license query happens while
                // offline.
                if (ASConfiguration.EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
                {
                    ASMessageBox.WpfMessageBox.Show("You must be online to use this function.");
                    return;
                }

                if (user == null)
                {
                    // A null user falls back to the current user from application settings.
                    user = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
                }

                if (!user.IsValid)
                {
                    ASMessageBox.WpfMessageBox.Show("Invalid user credentials");
                    return;
                }

                //Check that the launched user has the correct rights to start this program:
                var license = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, true);

                // A missing license, a license without module data, or a license with
                // RunwayToRunway false is treated as unlicensed.
                if (license == null || license.LicensedModules == null || !license.LicensedModules.RunwayToRunway)
                {
                    ASMessageBox.WpfMessageBox.Show("Invalid user credentials. This module is not licensed by the user." );
                    return;
                }
                string RWY2RWYSettingsEndPointAddress = "";

                // Reading the address is kept in its own try, so a configuration failure is logged
                // and shown separately from a browser-start failure.
                try
                {
                    RWY2RWYSettingsEndPointAddress = ConfigurationManager.AppSettings["RWY2RWYSettingsEndPointAddress"];
                }
                catch (Exception ex)
                {
                    string message = "Error connecting to RWY2RWY";
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).Warning(message, ex);
                    ASMessageBox.WpfMessageBox.Show("Failed to connect to RWY2RWY settings. Please contact SELNOTIX", message, MessageBoxButton.OK, ASMessageBoxImage.Error);
                }
                
                try
                {
                    // Process.Start with an address hands it to the shell, which opens it in the
                    // default browser.
                    System.Diagnostics.Process.Start(RWY2RWYSettingsEndPointAddress);
                }
                catch (Exception ex)
                {
                    // A browser start failure is logged as a warning and shown to the user; it is
                    // not rethrown.
                    this.m_log.Warning("Failed to start RWY2RWY link", ex);
                    ASMessageBox.WpfMessageBox.Show("Failed to start your web browser. Please contact SELNOTIX", "Failed to start RWY2RWY", MessageBoxButton.OK, ASMessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// The wait-cursor-and-launcher pattern is repeated for each help resource below; any
        /// launcher exception reaches the caller.
        /// </summary>
        public void LaunchPPS8Manual()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.ShowPPSManuals();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        public void LaunchPpsTechFaq()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.ShowPPSTechFaq();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        public void LaunchPpsFlightPlanningFaq()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.ShowPPSFlightPlanningFaq();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        public void LaunchPPS8QuickReference()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.StartPPS8QuickReference();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        public void LaunchBraraFenManual()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.ShowBraraFenManuals();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        public void LaunchPPS8Tutorial1()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    ExternalAppLauncher launcher = new ExternalAppLauncher();
                    launcher.ShowVideoTutorials();
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        /// <summary>
        /// Opens a fixed remote-support download address through the shell, with the wait cursor
        /// shown during the call.
        /// </summary>
        public void LaunchTeamViewerSupport()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    string url = @"http://www.vendor.example/Data/TeamViewer.exe";

                    Process.Start(url);
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        /// <summary>
        /// Opens the fixed help-center address in the default browser; a failure reaches the
        /// caller.
        /// </summary>
        public void LaunchHelpDownload()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                try
                {
                    string url = @"https://help.vendor.example/help-center";
                    try
                    {
                        System.Diagnostics.Process.Start(url);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }

        /// <summary>
        /// There is no try here, so a Process.Start failure goes straight to the caller; the wait
        /// cursor is still restored by the using block.
        /// </summary>
        public void CreateContactsView()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                System.Diagnostics.Process.Start("https://www.vendor.example/get-support");
            }
        }

        /// <summary>
        /// Runs each environment check of a user-independent module in order and stops at the first
        /// result the handler cancels. No repair is offered on this path because no check object is
        /// passed to the handler, so a critical entry only shows an OK dialog. The module is
        /// created only when every check passes.
        /// </summary>
        private bool TryCreateModule(SelnoTix.UIInfrastructure.Interfaces.INonUserDependentModuleSpecification moduleSpec, out UIInfrastructure.Interfaces.IModule module)
        {
            foreach (Infrastructure.Interfaces.IEnviromenteCheck check in moduleSpec.GenerateEnviromenteChecks())
            {
                var res = check.CheckEnvironment();
                if (this.HandleEnviromenteCheck(res) == HandleEnviromenteCheckResult.Cancel)
                {
                    module = null;
                    return false;
                }
            }

            module = moduleSpec.CreateModule();
            return true;
        }

        /// <summary>
        /// Same idea for user-dependent modules, but repairs can be offered. A null user falls back
        /// to the default user instance when one exists, and that user is used for both the checks
        /// and CreateModule.
        /// </summary>
        private bool TryCreateModule(SelnoTix.UIInfrastructure.Interfaces.IUserDependentModuleSpecification moduleSpec, ASInterfaces.UserInterfaces.IUser user, out UIInfrastructure.Interfaces.IModule module)
        {
            if (user == null && ASConfiguration.EApplication.DefaultUserInstance != null)
            {
                user = ASConfiguration.EApplication.DefaultUserInstance.User;
            }
            foreach (var check in moduleSpec.GenerateEnviromenteChecks(user))
            {
                var res = check.CheckEnvironment();
                // Passing the check lets the handler ask the user about a repair for entries that
                // request one.
                var handleResult = this.HandleEnviromenteCheck(res, check);
                if (handleResult == HandleEnviromenteCheckResult.Repair)
                {
                    // After a repair, res holds the repaired result. The condition below re-judges
                    // it without a check object, so no second repair prompt appears: a
                    // still-critical entry shows an OK dialog and cancels.
                    res = check.RepairEnvironment();
                    handleResult = HandleEnviromenteCheckResult.Repair;
                }


                //Evaluate the repaired enviroment's check contents
                if (handleResult == HandleEnviromenteCheckResult.Cancel || HandleEnviromenteCheck(res) == HandleEnviromenteCheckResult.Cancel)
                {
                    module = null;
                    return false;
                }
            }

            module = moduleSpec.CreateModule(user);
            // An ICAO lite module's view model becomes the equipment selector, and its other-info
            // accept and cancel commands are bound to this view model's commands.
            if (module is ICAOFplLiteModule)
            {
                var viewModel = ((ICAOFplLiteModule)module).ViewModel;
                this.EquipmentSelectorViewModel = viewModel;
                viewModel.AcceptOtherInfo_Command = this.AcceptOtherInfoCommand;
                viewModel.CancelOtherInfoCommand = this.CancelOtherInfoCommand;
            }
            else if (module is FlightPlanningModule)
            {
                // For a flight-planning module, the FlightViewModel is read from the content's
                // DataContext; if the DataContext is some other type, no commands are wired.
                var viewModel = ((Infrastructure.BaseClasses.ModuleBase)module).Content.DataContext as FlightViewModel;
                if (viewModel != null)
                {
                    viewModel.LaunchAirportInfoCommand = this.OpenAirportInformationCommand;
                    this.DispatchViewModel = viewModel.DispatchViewModel;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a check result to OK, Repair or Cancel. CanExecute returns OK without looking at
        /// the entries. Otherwise the first entry at Critical severity or higher decides, and lower
        /// entries are ignored. If no entry is critical, the result is OK even though CanExecute
        /// was false.
        /// </summary>
        private HandleEnviromenteCheckResult HandleEnviromenteCheck(EnvoirementCheckResult result, IEnviromenteCheck check = null)
        {
            if (result.CanExecute)
            {
                return HandleEnviromenteCheckResult.OK;
            }
            foreach (Infrastructure.Interfaces.EnvoirementCheckEntry entry in result.Result)
            {
                if (entry.Severity >= Infrastructure.Interfaces.ExecutionImpact.Critical)
                {
                    if (check != null && entry.ShouldRequestRepair)
                    {
                        
                        // The dialog shows the user message first and the error code on the next
                        // line. Yes asks for a repair; any other answer cancels.
                        var dialogResult = ASMessageBox.WpfMessageBox.Show(string.Format("{1} \n\r(Error Code: {0})", entry.ErrorCode, entry.UserMessage), "Error loading module", MessageBoxButton.YesNo, ASMessageBoxImage.Error);
                        if (dialogResult == MessageBoxResult.Yes)
                        {
                            return HandleEnviromenteCheckResult.Repair;
                        }
                        return HandleEnviromenteCheckResult.Cancel;
                    }
                    // Without a check object, or for an entry that does not request repair, the
                    // user only gets an OK dialog and loading is cancelled.
                    ASMessageBox.WpfMessageBox.Show(string.Format("{1} \n\r(Error Code: {0})", entry.ErrorCode, entry.UserMessage), "Error loading module", MessageBoxButton.OK, ASMessageBoxImage.Error);
                    return HandleEnviromenteCheckResult.Cancel;
                }
            }
            return HandleEnviromenteCheckResult.OK;
        }

        /// <summary>
        /// Closes the module.
        /// </summary>
        /// <param name="module">The module.</param>
        private void CloseModule(UIInfrastructure.Interfaces.IModule module)
        {
            // A null module, or a module without content, is left untouched and is not disposed.
            if (module != null && module.Content != null)
            {
                int tabbedContentCollectionIndex = this.TabbedContentCollection.IndexOf(module.Content);
                this.CloseTab(tabbedContentCollectionIndex); // using CloseTab(int) to handle closing of plugin modules

                // Disposal comes after the tab is closed, so the tab is removed while the module
                // is still intact.
                module.Dispose();
            }
        }

        /// <summary>
        /// Opens the module.
        /// </summary>
        /// <param name="module">The module to be shown.</param>
        private void OpenModule(UIInfrastructure.Interfaces.IModule module)
        {
            // A module counts as already open when its type's list holds the same instance or a
            // module CompareModules matches, for example another unique-data module with the same
            // key. That case only activates the existing tab and returns, so the user is not
            // changed.
            if (m_openModules.ContainsKey(module.GetType()))
            {
                if (m_openModules[module.GetType()].Contains(module) || m_openModules[module.GetType()].Any((m) => CompareModules(m, module)))
                {
                    // The new module is passed here. SetModuleActive finds the existing tab by key
                    // when the new module's own content is not in the tab collection.
                    this.SetModuleActive(module);
                    return;
                }
            }

            // Only modules with content get a tab, an event subscription and an entry in
            // m_openModules; a module without content skips all of these.
            if (module.Content != null)
            {
                this.TabbedContentCollection.Add(module.Content);
                this.SelectedTabContent = module.Content;
                this.DynamicRibbonContent = module.RibbonContent;
                this.RibbonContextTitle = module.ModuleSpecification.RibbonContextTitle;
                // Notifies bindings about the collection property directly after adding the tab.
                this.RaisePropertyChanged("TabbedContentCollection");

                if (!m_openModules.ContainsKey(module.GetType()))
                {
                    m_openModules.Add(module.GetType(), new List<UIInfrastructure.Interfaces.IModule>());
                }
                List<UIInfrastructure.Interfaces.IModule> modulesInStock = m_openModules[module.GetType()];
                // The event handler is attached once, when the module is first registered, because
                // the duplicate path above returns before reaching this point.
                module.ApplicationEvent += new UIInfrastructure.Interfaces.ApplicationEventHandler(HandleApplicationEvent);
                modulesInStock.Add(module);

                if (module is UIInfrastructure.Interfaces.IUserDependentModule)
                {
                    m_HaveAnyUserDependentModulesBeenLoaded = true;
                }
            }

            // This runs for every newly opened module, even one without content.
            this.SetCurrentUserFromModule(module);
        }

        /// <summary>
        /// Compares the modules.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="otherModule">The other module.</param>
        /// <returns></returns>
        private bool CompareModules(UIInfrastructure.Interfaces.IModule module, UIInfrastructure.Interfaces.IModule otherModule)
        {
            if (module == null || otherModule == null)
            {
                return false;
            }
            if (module.Equals(otherModule))
            {
                return true;
            }

            Infrastructure.BaseClasses.IUniqueDataModule uniqueModule = module as Infrastructure.BaseClasses.IUniqueDataModule;
            Infrastructure.BaseClasses.IUniqueDataModule otherUniqueModule = otherModule as Infrastructure.BaseClasses.IUniqueDataModule;
            if (uniqueModule == null || otherUniqueModule == null)
            {
                return false;
            }
            if (uniqueModule.Key == null || otherUniqueModule.Key == null)
            {
                return false;
            }
            return uniqueModule.Key == otherUniqueModule.Key;
        }

        /// <summary>
        /// Lets the user pick a draft flight file with the .fplx extension. Only a dialog result of
        /// true opens the file; cancel or a null result does nothing.
        /// </summary>
        private void OpenDraftFlight()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".fplx";
            dialog.Filter = "PPS Draft Flights|*.fplx";
            dialog.Title = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DraftFlight_OpenDialogTitle;

            bool? result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                this.OpenDraftFlight(dialog.FileName);
            }
        }

        /// <summary>
        /// Gets the names of all the ppss.
        /// </summary>
        /// <returns></returns>
        private string[] GetAllPPSNames()
        {
            // Collects the user name of each CBUsers entry in order; duplicates are kept.
            var names = new List<string>();
            foreach (var user in this.CBUsers)
            {
                names.Add(user.UserName.UserName);
            }

            return names.ToArray();
        }

        #region Ribbon overrides
        /// <summary>
        /// Handles the application event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="ev">The event.</param>
        private void HandleApplicationEvent(object sender, UIInfrastructure.Interfaces.IApplicationEvent ev)
        {

            // The three identifiers are tested independently. Built-in handling runs before the
            // event is passed on to subscribers. An "OpenModule" or "CloseModule" event whose Data
            // is not a module gets no built-in action but is still forwarded.
            if (ev.EventIdentifier == "FlightLogCreated")
            {
                this.FlightLogCreated();
            }
            if (ev.EventIdentifier == "OpenModule" && ev.Data is UIInfrastructure.Interfaces.IModule)
            {
                this.OpenModule(ev.Data as UIInfrastructure.Interfaces.IModule);
            }
            if (ev.EventIdentifier == "CloseModule" && ev.Data is UIInfrastructure.Interfaces.IModule)
            {
                this.CloseModule(ev.Data as UIInfrastructure.Interfaces.IModule);
            }
            //Pass the event on to any subscribers
            if (ev != null && m_EventSubscriptions.ContainsKey(ev.EventIdentifier))
            {
                // Every action registered for this identifier is called with the original sender
                // and event.
                m_EventSubscriptions[ev.EventIdentifier].ForEach((a) => a.Invoke(sender, ev));
            }
        }

        private void FlightLogCreated()
        {
            // The event can arrive off the UI thread, so the CanExecute refresh of ExportAsCommand
            // is queued onto the UI dispatcher and runs asynchronously.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                this.ExportAsCommand.RaiseCanExecuteChanged();
            }));
        }

        /// <summary>
        /// Sets a tab/modeule active by the module passed into the method
        /// </summary>
        /// <param name="module">The module.</param>
        private void SetModuleActive(UIInfrastructure.Interfaces.IModule module)
        {
            if (module == null)
            {
                return;
            }
            var tabIndex = this.TabbedContentCollection.IndexOf(module.Content);
            if (tabIndex < 0)
            {
                var uniqueModule = module as Infrastructure.BaseClasses.IUniqueDataModule;
                if (uniqueModule != null)
                {
                    var alreadyOpenControl = TabbedContentCollection.FirstOrDefault((c) => ControlEqualsModule(c, uniqueModule));
                    if (alreadyOpenControl != null)
                    {
                        tabIndex = this.TabbedContentCollection.IndexOf(alreadyOpenControl);
                        if (tabIndex < 0)
                        {
                            return;
                        }
                    }
                }
            }
            if (tabIndex < 0)
            {
                return;
            }
            this.SelectedTabContent = this.TabbedContentCollection[tabIndex];
        }

        /// <summary>
        /// A control matches only when its module has exactly the same runtime type and an equal
        /// key; a control with no unique-data module never matches.
        /// </summary>
        private bool ControlEqualsModule(UserControl userControl, Infrastructure.BaseClasses.IUniqueDataModule uniqueModule)
        {
            if (userControl == null || uniqueModule == null)
            {
                return false;
            }
            var controlModule = GetUniqueModule(userControl);
            if (controlModule == null)
            {
                return false;
            }
            return controlModule.GetType() == uniqueModule.GetType() && controlModule.Key == uniqueModule.Key;
        }

        /// <summary>
        /// Only DataContexts of type ASMainViewModelBase or MvvmModuleWrapperViewModel are looked
        /// into; any other DataContext, or a module without a unique-data key, yields null.
        /// </summary>
        private Infrastructure.BaseClasses.IUniqueDataModule GetUniqueModule(UserControl userControl)
        {
            if (userControl.DataContext is ASMainViewModelBase)
            {
                return (userControl.DataContext as ASMainViewModelBase).Module as Infrastructure.BaseClasses.IUniqueDataModule;
            }
            else if (userControl.DataContext is MvvmModuleWrapperViewModel)
            {
                return (userControl.DataContext as MvvmModuleWrapperViewModel).Module as Infrastructure.BaseClasses.IUniqueDataModule;
            }
            return null;
        }

        #region Save / SaveAs / ExportAs / Share
        /// <summary>
        /// Each command is created on first access and cached in its field, so every binding gets
        /// the same instance. Open has no CanExecute predicate; the others defer to the matching
        /// Can method.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand OpenCommand
        {
            get { return m_OpenCommand ?? (m_OpenCommand = new RelayCommand(() => OpenDraftFlight())); }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand SaveCommand
        {
            get { return m_SaveCommand ?? (m_SaveCommand = new RelayCommand(() => HandleSave(), () => CanSave())); }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand SaveAsCommand
        {
            get { return m_SaveAsCommand ?? (m_SaveAsCommand = new RelayCommand(() => HandleSaveAs(), () => CanSaveAs())); }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand ExportAsCommand
        {
            get { return m_ExportAsCommand ?? (m_ExportAsCommand = new RelayCommand(() => HandleExportAs(), () => CanExportAs())); }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand ShareCommand
        {
            get { return m_ShareCommand ?? (m_ShareCommand = new RelayCommand(() => HandleShare(), () => CanShare())); }
        }

        /// <summary>
        /// The guard throws InvalidOperationException when nothing savable is selected. The Can
        /// check also ensures the as-cast below yields a view model.
        /// </summary>
        public void HandleSave()
        {
            if (!CanSave())
            {
                throw new InvalidOperationException("Cannot save");
            }
            (SelectedTabContent.DataContext as ASMainViewModelBase).Save();
        }

        public void HandleSaveAs()
        {
            if (!CanSaveAs())
            {
                throw new InvalidOperationException("Cannot perform Save As");
            }
            (SelectedTabContent.DataContext as ASMainViewModelBase).SaveAs();
        }

        public void HandleExportAs()
        {
            if (!CanExportAs())
            {
                throw new InvalidOperationException("Cannot perform Export As");
            }
            (SelectedTabContent.DataContext as ASMainViewModelBase).ExportAs();
        }

        public void HandleShare()
        {
            if (!CanShare())
            {
                throw new InvalidOperationException("Cannot share");
            }
            (SelectedTabContent.DataContext as ASMainViewModelBase).Share();
        }

        /// <summary>
        /// False when no tab is selected or the tab's DataContext is not an ASMainViewModelBase;
        /// otherwise the tab's view model decides. The same rule applies to the three Can methods
        /// below.
        /// </summary>
        public bool CanSave()
        {
            if (SelectedTabContent == null || !(SelectedTabContent.DataContext is ASMainViewModelBase))
            {
                return false;
            }
            return (SelectedTabContent.DataContext as ASMainViewModelBase).CanSave();
        }

        public bool CanSaveAs()
        {
            if (SelectedTabContent == null || !(SelectedTabContent.DataContext is ASMainViewModelBase))
            {
                return false;
            }
            return (SelectedTabContent.DataContext as ASMainViewModelBase).CanSaveAs();
        }

        public bool CanExportAs()
        {
            if (SelectedTabContent == null || !(SelectedTabContent.DataContext is ASMainViewModelBase))
            {
                return false;
            }
            return (SelectedTabContent.DataContext as ASMainViewModelBase).CanExportAs();
        }

        public bool CanShare()
        {
            if (SelectedTabContent == null || !(SelectedTabContent.DataContext is ASMainViewModelBase))
            {
                return false;
            }
            return (SelectedTabContent.DataContext as ASMainViewModelBase).CanShare();
        } 
        #endregion
        #endregion

        /// <summary>
        /// Opens the ops control page in the browser, refusing while the application is offline.
        /// </summary>
        public void LaunchOpsControl()
        {
            using (WindowWaitCursor waitCursor = new WindowWaitCursor())
            {
                if (ASConfiguration.EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled)
                {
                    ASMessageBox.WpfMessageBox.Show("You must be online to use this function.");
                    return;
                }

                string OpsControlEndpointAddress = "";

                try
                {
                    // The address is a fixed constant.
                    OpsControlEndpointAddress = "http://opscontrol.vendor.example/";
                }
                catch (Exception e)
                {
                    string message = "Error connecting to OpsControl";
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).Warning(message, e);
                    ASMessageBox.WpfMessageBox.Show("Failed to connect to OpsControl. Please try manually opening OpsControl through your browser or contact SELNOTIX", message, MessageBoxButton.OK, ASMessageBoxImage.Error);
                }
                
                try
                {
                    System.Diagnostics.Process.Start(OpsControlEndpointAddress);
                }
                catch (Exception ex)
                {
                    // The user sees the error first; the failure is then logged as a critical
                    // error and not rethrown.
                    string checkModuleErrorMessage = "Failed to open OpsControl";
                    ASMessageBox.WpfMessageBox.Show("Failed to start your web browser. Please try manually opening OpsControl or contact SELNOTIX", checkModuleErrorMessage, MessageBoxButton.OK, ASMessageBoxImage.Error);
                    this.m_log.CriticalError(checkModuleErrorMessage, ex);
                }
            }
        }

        /// <summary>
        /// Records the specification and user as a new open-spec entry and returns it; each call
        /// appends a new entry without checking for an existing one.
        /// </summary>
        private ModuleOpenSpecificationObject CreateAndAddModuleOpenSpec(UIInfrastructure.Interfaces.IModuleSpecification moduleSpec, ASInterfaces.UserInterfaces.IUser user)
        {
            ModuleOpenSpecificationObject so = new ModuleOpenSpecificationObject() { ModuleSpecificatin = moduleSpec, User = user };
            _moduleOpenSpecs.Add(so);

            return so;
        }
    }
}
