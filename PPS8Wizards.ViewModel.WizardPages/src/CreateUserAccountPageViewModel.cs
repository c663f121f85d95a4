/*
 * Takes one username and password, checks them against the control-panel web service on a
 * background worker, and, if they are accepted, queues the matching account and user in
 * UserAccountContext and commits only new accounts. When the wizard commits the page, CommitRaised
 * starts the worker if the current credentials are not marked validated, then calls NavigateBack
 * in that same branch. The forward move happens only from the worker's completion handler, and
 * only on success. On failure, the handler resets the context and shows the error through
 * MessageText. Editing Username or Password clears HasBeenValidated, so the next commit checks the
 * credentials again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.Users;
using SelnoTix.Foundation.BeldeZa;
using MVVMWizard;

namespace PPS8Wizards.ViewModel.WizardPages
{
    public class CreateUserAccountPageViewModel : WizardPageViewModelBase, IDisposable
    {
        private string pageDescription;
        private string userNameTextBoxName;
        private string passwordTextBoxName;
        private string messageText;
        private string validateMessage;
        private string validateErrorMessage;
        /// <summary>
        /// Runs UserAccount off the UI thread; its Result comes back through e.Result in the
        /// completion handler.
        /// </summary>
        private readonly BackgroundWorker userAccountWorker;
        private bool validating;
        /// <summary>
        /// Holds the credentials being edited. HasBeenValidated decides whether CommitRaised starts
        /// a new check.
        /// </summary>
        private UserItem currentUser;
        public CreateUserAccountPageViewModel(string header, string stepName, string pageDescription)
        {
            Header = header;
            StepName = stepName;
            PageDescription = pageDescription;

            NextButtonContent = "_Next";
            BackButtonContent = "_Back";
            CancelButtonContent = "_Cancel";

            userAccountWorker = new BackgroundWorker();
            userAccountWorker.DoWork += UserAccountWorker_DoWork;
            userAccountWorker.RunWorkerCompleted += UserAccountWorker_RunWorkerCompleted;
            MessageText = string.Empty;
            if (!UserAccountContext.Instance.IsUserAdministrator())
            {
                PageDescription += "\nREQUIRES Administrator Username and Password to finish!!";
            }

            // Looked up only when not already set; UserAccount combines this folder with the
            // account prefix to build a new account's Path.
            if (UserAccountContext.Instance.SharedDataFolder == null)
            {
                UserAccountContext.Instance.SharedDataFolder = UserAccountContext.Instance.GetRegisteredSharedFolder();
            }

            IsValidating = false;

            // Starts with an empty name and password, so InitializeRaised sees the empty case and
            // keeps Next disabled on first display.
            currentUser = new UserItem
            {
                User = new EUser
                {
                    UserName = new EUserName(""),
                    Password = ""
                }
            };
            // Cleared on construction; UserAccount sets it once the service accepts the
            // credentials.
            UserAccountContext.Instance.LastUserAddedToBeRegistered = null;
            AllowNext = false;
        }


        /// <summary>
        /// Runs on a worker thread and returns UserAccount's Result for the completion handler to
        /// inspect.
        /// </summary>
        private void UserAccountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            IsValidating = true;
            e.Result = UserAccount();
        }

        /// <summary>
        /// If DoWork threw, reading e.Result throws a TargetInvocationException (BackgroundWorker
        /// behaviour); the catch below then shows that exception's message.
        /// </summary>
        private void UserAccountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsValidating = false;
            try
            {
                var result = (Result)e.Result;
                if (result.Status)
                {
                    // Marshals the navigation onto the UI thread at Background priority instead of
                    // calling it directly from the completion handler.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                        (Action)NavigateForward);
                }
                else
                {
                    // Failure undoes what UserAccount queued in the context and marks the
                    // credentials unchecked, so the next commit runs the worker again.
                    UserAccountContext.Instance.ResetUserAccountContext();
                    currentUser.HasBeenValidated = false;
                    // Thrown only to reach the catch block, which is the single path that puts a
                    // message in MessageText.
                    throw new Exception(result.Message);
                }

            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                    (Action)(() => { MessageText = ex.Message; }));
            }
        }

        /// <summary>
        /// Runs when the page is initialized. It sets AllowNext from whether any credentials have
        /// been typed, and it clears stale messages.
        /// </summary>
        protected override void InitializeRaised(object sender, RoutedEventArgs args, bool isFirstInitialization,
            WizardPageViewModelBase viewModel, WizardPageViewModelBase previousViewModel)
        {
            // Both fields empty means nothing to check, so Next is disabled and any earlier
            // message is cleared.
            if (string.IsNullOrEmpty(Username) && string.IsNullOrEmpty(Password))
            {
                currentUser.HasBeenValidated = false;
                AllowNext = false;
                MessageText = string.Empty;
            }
            else
            {
                //This is so that this Page's Next-Button remains enabled.
                AllowNext = true;
                if (currentUser.HasBeenValidated)
                {
                    MessageText = string.Empty;
                }
            }
        }

        protected override void CommitRaised(object sender, RoutedEventArgs args, WizardPageViewModelBase viewModel)
        {
            //Trigger Worker only if user has changed in validation state (i.e., in username or password changing, or thereof)
            if (!currentUser.HasBeenValidated)
            {
                if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
                {
                    // ValidateMessage is shown while the worker runs. If either field is empty,
                    // ValidateErrorMessage is shown instead and no check is started.
                    MessageText = ValidateMessage;
                    // RunWorkerAsync throws InvalidOperationException on a busy BackgroundWorker,
                    // so a commit during a running check starts nothing new.
                    if (!userAccountWorker.IsBusy)
                    {
                        userAccountWorker.RunWorkerAsync();
                    }
                }
                else
                {
                    MessageText = ValidateErrorMessage;
                }

                NavigateBack();
            }
        }


        public bool IsValidating
        {
            get => validating;

            set
            {
                validating = value;
                RaisePropertyChanged(() => IsValidating);
            }
        }

        public string PageDescription
        {
            get => pageDescription;

            set
            {
                pageDescription = value;
                RaisePropertyChanged(() => PageDescription);
            }
        }

        public string ValidateMessage
        {
            get => validateMessage;

            set
            {
                validateMessage = value;
                RaisePropertyChanged(() => ValidateMessage);
            }
        }

        public string ValidateErrorMessage
        {
            get => validateErrorMessage;

            set
            {
                validateErrorMessage = value;
                RaisePropertyChanged(() => ValidateErrorMessage);
            }
        }

        public string UserNameTextBoxName
        {
            get { return userNameTextBoxName; }
            set
            {
                userNameTextBoxName = value;
                RaisePropertyChanged(() => UserNameTextBoxName);
            }
        }

        public string PasswordTextBoxName
        {
            get { return passwordTextBoxName; }
            set
            {
                passwordTextBoxName = value;
                RaisePropertyChanged(() => PasswordTextBoxName);
            }
        }

        public string MessageText
        {
            get { return messageText; }
            set
            {
                messageText = value;
                RaisePropertyChanged(() => MessageText);
            }
        }

        public string Username
        {
            get
            {
                if (currentUser == null)
                {
                    return "";
                }

                return currentUser.User.UserName.UserName;
            }
            set
            {
                // Input is uppercased, then split after three characters when longer. For example,
                // "abc123" becomes prefix "ABC" and id "123", while "ab1" becomes EUserName("AB1")
                // with no split.
                var upperValue = value.ToUpper();
                if (upperValue.Length > 3)
                {
                    var prefix = upperValue.Substring(0, 3);
                    var id = upperValue.Substring(3);
                    currentUser.User.UserName = new EUserName(prefix, id);
                }
                else
                {
                    currentUser.User.UserName = new EUserName(upperValue);
                }

                //Should only save if the user HasBeenValidated.
                currentUser.HasBeenValidated = false;

                // A non-empty value enables Next; an empty one leaves AllowNext as it was.
                if (!string.IsNullOrEmpty(upperValue))
                {
                    AllowNext = true;
                }

                RaisePropertyChanged(() => Username);
            }
        }

        public string Password
        {
            get
            {
                if (currentUser == null)
                {
                    return "";
                }

                return currentUser.User.Password;
            }
            set
            {
                currentUser.User.Password = value;

                //Should only save if the user User.HasBeenValidated.
                currentUser.HasBeenValidated = false;

                if (!string.IsNullOrEmpty(value))
                {
                    AllowNext = true;
                }

                RaisePropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Linear scan of the registered accounts with a case-sensitive Equals on Name, returning
        /// the first match or null.
        /// </summary>
        private IAccount isAccountInstalled(string PPSName)
        {
            IAccount result = null;
            var registered = UserAccountContext.Instance.GetRegisteredAccounts();
            if (registered.Count > 0)
            {
                foreach (var account in registered)
                {
                    if (account.Name.Equals(PPSName))
                    {
                        result = account;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Compares names case-insensitively by uppercasing both sides, returning the first
        /// registered user that matches or null.
        /// </summary>
        private IUser isUserInstalled(string userName)
        {
            IUser result = null;
            var users = UserAccountContext.Instance.GetRegisteredUsers();
            foreach (var KVPair in users)
            {
                if (KVPair.Value.UserName.ToString().ToUpper().Equals(userName.ToUpper()))
                {
                    result = KVPair.Value;
                    break;
                }
            }

            return result;
        }


        /// <summary>
        /// The default Result is a failure carrying ValidateErrorMessage. It is returned unchanged
        /// when there is no user or when the service returns an empty name.
        /// </summary>
        private Result UserAccount()
        {
            var exception = new Result
            {
                Status = false,
                Message = ValidateErrorMessage
            };

            if (currentUser != null && currentUser.User != null)
            {
                // An empty or null name from the service means the credentials were not accepted.
                var _PPSName = WebServiceFactoryFacade.GetControlPanelService().GetUserPPSName(currentUser.User);
                if (!string.IsNullOrEmpty(_PPSName))
                {
                    // Set before the commit. If the commit fails, the completion handler sets it
                    // back to false.
                    currentUser.HasBeenValidated = true;

                    var regAccount = isAccountInstalled(_PPSName);
                    IAccount account;
                    if (regAccount == null)
                    {
                        // A new account takes its ICAO_ID from the uppercased account prefix of
                        // the username, and its folder is SharedDataFolder combined with that
                        // prefix (for prefix "ABC", SharedDataFolder\ABC).
                        var prefix = currentUser.User.UserName
                            .AccountPrefix.ToUpper();
                        account = new EAccount
                        {
                            Name = _PPSName,
                            ICAO_ID = prefix,
                            Path = new SelnoTix.Utility.ASIoUtility.ASDirectory(System.IO.Path.Combine(UserAccountContext.Instance.SharedDataFolder, prefix)),
                            EnableAlternateFilingAccount = false
                        };
                    }
                    else
                    {
                        account = regAccount;
                    }

                    // The cast requires the account to be an EAccount at run time; a registered
                    // account of any other IAccount type throws InvalidCastException here, on the
                    // worker thread.
                    UserAccountContext.Instance.AddAccountToBeRegistered((EAccount)account);

                    // Uses the Username property, which returns the already uppercased name set
                    // through the setter.
                    var regUser = isUserInstalled(Username);
                    IUser user;
                    if (regUser == null)
                    {
                        // Only a user not already registered is tied to the account and queued. An
                        // existing registered user is reused as is.
                        user = currentUser.User;
                        user.CurrentAccount = account;
                        UserAccountContext.Instance.AddUserToBeRegistered((EUser)user);
                    }
                    else
                    {
                        user = regUser;
                    }


                    // Set for both new and already registered users before committing.
                    UserAccountContext.Instance.LastUserAddedToBeRegistered = (EUser)user;
                    // The commit's Result replaces the default failure, so its Status and Message
                    // are what the completion handler sees.
                    exception = UserAccountContext.Instance.CommitChanges(UserAccountContext.CommitChangeType.OnlyNewAccounts);
                    if (exception.Status)
                    {
                        UserAccountContext.Instance.HasCommittedChanges = true;
                    }
                    else
                    {
                        UserAccountContext.Instance.HasCommittedChanges = false;
                    }
                }
            }

            return exception;
        }

        /// <summary>
        /// Releases the background worker only when called from Dispose(), not from a finalizer
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                userAccountWorker?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing to do on activation; state is set up in the constructor and in InitializeRaised.
        /// </summary>
        public override void Activate() { }
    }
}
