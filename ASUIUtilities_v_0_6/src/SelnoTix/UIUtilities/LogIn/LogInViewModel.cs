/*
 * A view model behind a login prompt: it lists installed user names, validates the typed name and
 * password against the application settings, and reports the outcome through the
 * AfterSuccessfullLogIn and AfterCancel callbacks, while ShowLogIn toggles the prompt.
 * PerformLogIn is the entry point; depending on the user's auto-login setting, it either skips the
 * prompt and reports success directly, or preselects the user and shows the prompt. CloseCommand
 * runs DoClose, which may first install a user found only in the seeded store before checking the
 * password. A successful login stores the user in AssociatedUser and, under WithoutPurgeOnRestart,
 * in MLoginManager's logged-in table, which PerformLogIn consults next time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;

using ASConfiguration;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Domain.Configurations.Entity.Users;
using ConfigurationUtilities;
using SelnoTix.Domain.Users;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Domain.Configurations.Mediator.User;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.UIUtilities.LogIn
{
    public class LogInViewModel : ASViewModelBase
    {

        #region Members

        private bool m_ShowLogIn;
        private RelayCommand m_CloseCommand;
        private RelayCommand m_CancelCommand;

        private string m_UserName;
        private string m_Password;
        private string m_LogInError;

        private ObservableCollection<string> m_AvailableUserNames;
        private IUser m_AssociatedUser;

        #endregion

        #region LifeCycle

        /// <summary>
        /// User names are loaded before the commands are created; the names are reloaded later by
        /// PerformLogIn and after a seeded user is added.
        /// </summary>
        public LogInViewModel()
        {
            InitializeAvailableUserNames();
            InitializeCommands();
        }

        #endregion

        #region Private Methods / InitMethods

        protected void InitializeCommands()
        {
            CloseCommand = new RelayCommand(DoClose, DoClose_CanExecute);
            CancelCommand = new RelayCommand(DoCancel, DoCancel_CanExecute);
        }

        protected void InitializeAvailableUserNames()
        {
            m_AvailableUserNames =
                new ObservableCollection<string>(GetAvailableUserNames());

            RaisePropertyChanged(() => AvailableUserNames);
        }

        /// <summary>
        /// Returns the installed users' names sorted by the default string comparer.
        /// </summary>
        private List<string> GetAvailableUserNames()
        {
            return
                EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers()
                .Select(u => u.UserName.UserName).OrderBy(u => u).ToList();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Setting the error also notifies ShouldShowLoginError, which is derived from it; a null
        /// or empty error hides the message.
        /// </summary>
        public string LogInError
        {
            get
            {
                return m_LogInError;
            }
            set
            {
                m_LogInError = value;
                RaisePropertyChanged(() => LogInError);
                RaisePropertyChanged(() => ShouldShowLoginError);
            }
        }

        public bool ShouldShowLoginError
        {
            get
            {
                return !string.IsNullOrEmpty(LogInError);
            }
        }

        /// <summary>
        /// Runs for CloseCommand. Each failure sets LogInError and returns with the prompt left
        /// open, and only full success hides it; the error is cleared first so that an earlier
        /// message does not survive a new attempt.
        /// </summary>
        protected void DoClose()
        {
            this.LogInError = null;

            // Validate User login and password
            if (string.IsNullOrEmpty(UserName))
            {
                this.LogInError = "Username is missing";
                return;
            }


            // The lookup is case-insensitive through invariant upper case and takes the first
            // match.
            IUser modelUser =
                EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().ToList()
                .FirstOrDefault(u => u.UserName.UserName.ToUpperInvariant() == this.UserName.ToUpperInvariant());

            // NOTE: modelUser might still be null
            if (modelUser == null)
            {
                // If user is not found, maybe he is a remote user which needs to be first seeded => a "special" user
                string capatelizedUserName = this.UserName.ToUpper();

                // a valid user has at least 3 characters, so if lengh > 3 -> check entry in seeded database
                if (capatelizedUserName.Length > 3)
                {
                    // A probe user built only to ask CheckUserValidity whether the prefix/postfix
                    // pair exists with this password; the empty EUserName is replaced below.
                    EUser checkUser = new EUser();
                    checkUser.UserName = new EUserName("");
                    checkUser.Password = this.Password;
                    // check if is special user
                    string potialAccountPrefix = capatelizedUserName.Substring(0, 3);
                    // For "ABC123" the prefix is "ABC" and the postfix "123"; the Length > 3 check
                    // guarantees a non-empty postfix.
                    string potialAccountPostfix = capatelizedUserName.Substring(3);
                    checkUser.UserName = new EUserName(potialAccountPrefix, potialAccountPostfix);

                    UserValidity validity =
                        EApplication.GenericInstance.ApplicationSettings.CheckUserValidity(checkUser, this.Password) ;
                    if (validity.UserCheckSucceeded)
                    {
                        // Found user in Seeded Database
                        // add account

                        IAccount ac =
                            EApplication.GenericInstance.ApplicationSettings.GetAccountFromICAOName(checkUser.UserName.AccountPrefix);
                        // The account is looked up from the name's prefix, and without a local
                        // account login stops. With an account, the user is added, saved and
                        // re-found only when it is not yet installed for that account.
                        if (ac == null)
                        {
                            this.LogInError = "Account to selected User is not installed on this machine";
                            return;
                        }
                        else
                        {
                            // set account for user
                            checkUser.CurrentAccount = ac;
                            // does user exists already
                            if (!EApplication.GenericInstance.ApplicationSettings.GetInstalledUsers(ac).Contains(checkUser))
                            {
                                // Add User directly to ApplicationSetting
                                EApplication.GenericInstance.ApplicationSettings.AddUser(checkUser);
                                // Save Users
                                EApplication.GenericInstance.ApplicationSettings.UpdateOnlyUsers();

                                // Re-initialize Available UserNames
                                InitializeAvailableUserNames();

                                // Re-check User...
                                modelUser =
                                    EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().ToList()
                                    .FirstOrDefault(u => u.UserName.UserName.ToUpperInvariant() == this.UserName.ToUpperInvariant());
                            }
                        }
                    }
                    else
                    {
                        // The seeded check failed, so the name matches neither an installed user
                        // nor a seeded user with this password.
                        this.LogInError = "Invalid username or password. Please try again.";
                        return;
                    }

                }
                else
                {
                    // Names of three characters or fewer are never tried against the seeded store.
                    this.LogInError = "Invalid username. Please try again.";
                    return;
                }
            }
            // NOTE: modelUser might still be null

            // If User is OK => go further
            // If User is provided than everything is fine
            UserValidity validityModelUser =
                    EApplication.GenericInstance.ApplicationSettings.CheckUserValidity(modelUser, this.Password) ;

            // The final password check on the installed user, whether it was found directly or
            // re-found after seeding.
            if (!validityModelUser.UserCheckSucceeded)
            {
                this.LogInError = "Invalid username or password. Please try again.";
                return;
            }

            // If Auto-LogIn is WithoutPurgeOnRestart than add modelUser to Instance in case modelUser wasa LoggedOut before
            // -- normally managed in Class if LoggInVieModel -- AssociatedUser.
            // ==> modelUser might not be available in MainView...
            // so "reset" data
            if (ConfigurationHelper.GetConfiguration(modelUser).Features.AutoLogInSettings == AutoLogInSettings.WithoutPurgeOnRestart)
            {
                // The user is registered only once, as both key and value; PerformLogIn checks
                // this table to skip the prompt later.
                if (!MLoginManager.Instance().LoggedInUsers.ContainsKey(modelUser))
                {
                    MLoginManager.Instance().LoggedInUsers.Add(modelUser,modelUser);
                }
            }

            // Associated User with LogInVieModel
            this.AssociatedUser = modelUser;

            // Perform Method Call for Inherited Classes
            PerformAfterSuccessfullLogIn(AssociatedUser);

            // Hiding the prompt is the last step, after the success hook has run.
            this.ShowLogIn = false;
        }

        /// <summary>
        /// Subclasses can override this to act on the user; the base version ignores the user and
        /// only invokes AfterSuccessfullLogIn when it is set.
        /// </summary>
        protected virtual void PerformAfterSuccessfullLogIn(IUser user)
        {
            if (this.AfterSuccessfullLogIn != null)
                this.AfterSuccessfullLogIn();
        }

        /// <summary>
        /// Hides the prompt before invoking AfterCancel.
        /// </summary>
        protected void DoCancel()
        {
            this.ShowLogIn = false;
            PerformAfterCancel();
        }

        /// <summary>
        /// Login is enabled only when both the name and the password are non-empty.
        /// </summary>
        private bool DoClose_CanExecute()
        {
            if ((string.IsNullOrEmpty(this.UserName) || string.IsNullOrEmpty(this.Password)))
                return false;
            
            return true;
        }

        private bool DoCancel_CanExecute()
        {
            return true;
        }

        #endregion

        #region Properties

        public bool ShowLogIn
        {
            get
            {
                return m_ShowLogIn;
            }
            set
            {
                m_ShowLogIn = value;
                RaisePropertyChanged(() => ShowLogIn);
            }
        }

        public Action AfterSuccessfullLogIn { get; set; }
        public Action AfterCancel { get; set; }

        /// <summary>
        ///  The is single entry point to start log-in
        /// </summary>
        public void PerformLogIn(IUser user, bool showLogIn = true)
        {
            // fresh logIn => reset Error
            this.LogInError = null;
            // remove (remaining) pwd
            this.Password = null;
            // With a null user, the prompt just opens with the current name kept and the error and
            // password cleared.
            if (user != null)
            {
                // Never, or WithoutPurgeOnRestart with the user still in MLoginManager's table,
                // bypasses the prompt and reports success for the passed user without a password
                // check; AssociatedUser is left unchanged on this path.
                if (ConfigurationHelper.GetConfiguration(user).Features.AutoLogInSettings == AutoLogInSettings.Never
                    || (
                        ConfigurationHelper.GetConfiguration(user).Features.AutoLogInSettings == AutoLogInSettings.WithoutPurgeOnRestart
                        && MLoginManager.Instance().LoggedInUsers.ContainsKey(user)
                        )
                    )
                {
                    this.ShowLogIn = false;
                    PerformAfterSuccessfullLogIn(user);
                    return;
                }
                // Upates AvailableUserNames
                InitializeAvailableUserNames();
                // start values from last user
                this.UserName = user.UserName.UserName;
            }
            // Any other setting, or a null user, shows the prompt or not according to showLogIn.
            this.ShowLogIn = showLogIn;
        }

        private void PerformAfterCancel()
        {
            if (AfterCancel != null)
                AfterCancel();
        }

        /// <summary>
        /// Get-only: InitializeAvailableUserNames replaces the collection and raises the change
        /// notification itself.
        /// </summary>
        public ObservableCollection<string> AvailableUserNames
        {
            get {
                return m_AvailableUserNames;
            }
          
        }
        /// <summary>
        /// Reset also LogInError & Password because this call means user has perviously entered system
        /// </summary>
        public string NewUserName
        {
            get
            {
                return m_UserName;
            }
            // Shares m_UserName with UserName and raises the change for UserName, so bindings to
            // UserName see the update.
            set
            {
                this.LogInError = null;
                this.Password = null;
                this.m_UserName = value;
                RaisePropertyChanged(() => UserName);
            }
        }
        /// <summary>
        /// Reset also LogInError & Password because this call means user has perviously entered system
        /// </summary>
        public string UserName
        {
            get
            {
                return m_UserName;
            }
            // The setter clears Password, so a view must set the name before the password, or the
            // password is lost.
            set
            {
                this.LogInError = null;
                this.Password = null;
                this.m_UserName = value;
                RaisePropertyChanged(() => UserName);
            }
        }
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                this.m_Password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Both commands are created in the constructor; replacing them through these setters
        /// raises no change notification.
        /// </summary>
        public RelayCommand CloseCommand
        {
            get
            {
                return m_CloseCommand;
            }
            set
            {
                m_CloseCommand = value;
            }
        }
        public RelayCommand CancelCommand
        {
            get
            {
                return m_CancelCommand;
            }
            set
            {
                m_CancelCommand = value;
            }
        }

        /// <summary>
        /// Within this class it is set only by DoClose after a successful check; the skipped-prompt
        /// path in PerformLogIn leaves it as it was.
        /// </summary>
        public IUser AssociatedUser
        {
            get
            {
                return m_AssociatedUser;
            }
            set
            {
                m_AssociatedUser = value;
            }
        }


        #endregion

    }
}
