/*
 * Lets the user attach one username and password to each account known to UserAccountContext.
 * Per-account state lives in two maps. usersToBeRegistered holds this page's drafts, keyed by
 * ICAO_ID. registeredUsers holds users already registered, keyed by AccountId, loaded once in the
 * constructor and marked validated and applied. Selecting an account loads its entry, or creates a
 * new draft. Test checks the credentials with the control-panel service, Apply queues the user in
 * the context and locks editing, and Remove undoes Apply. Command enabling flows through the
 * CanSaveUser and CanEnterUserInfo setters, which call RaiseCanExecuteChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.Users;
using SelnoTix.Foundation.BeldeZa;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIUtilities.ASMessageBox;
using GalaSoft.MvvmLight.Command;
using MVVMWizard;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;

namespace PPS8Wizards.ViewModel.WizardPages
{
    public class CreateUserPageViewModel : WizardPageViewModelBase
    {
        private string pageDescription;
        private bool isAccountSelected;
        private bool canEnterUserInfo;
        private bool canApplyUser;
        /// <summary>
        /// Drafts keyed by account ICAO_ID. Entries whose key is no longer among the listed
        /// accounts are dropped when the context's accounts change.
        /// </summary>
        private Dictionary<string, UserItem> usersToBeRegistered;
        /// <summary>
        /// Keyed by AccountId, so when two registered users share an account, the one enumerated
        /// last wins.
        /// </summary>
        private Dictionary<long, UserItem> registeredUsers;
        private ObservableCollection<EAccount> ppsAccounts;

        private EAccount selectedAccount;
        private RelayCommand testUserCommand;
        private RelayCommand applyUserCommand;
        private RelayCommand removeUserCommand;
        private UserItem currentUser;

        private bool isAccountFilterChecked;
        private bool accountsFound;

        public CreateUserPageViewModel(string header, string stepName, string pageDescription)
        {
            StepName = stepName;
            Header = header;
            PageDescription = pageDescription;
            NextButtonContent = "_Next";
            BackButtonContent = "_Back";
            CancelButtonContent = "_Cancel";

            // The filter field is still false at this point, so the constructor always loads
            // GetAllAccounts.
            PPSAccounts = isAccountFilterChecked ?
                UserAccountContext.Instance.GetAccountsWithNoUsers() :
                UserAccountContext.Instance.GetAllAccounts();

            // Counts all accounts regardless of the filter, so AccountsFound stays true even when
            // the filtered list is empty.
            AccountsFound = UserAccountContext.Instance.GetAllAccounts().Count > 0;

            testUserCommand = new RelayCommand(TestUser);
            // Remove is enabled whenever editing is locked, which also holds when no account is
            // selected; RemoveUser then does nothing because currentUser is null.
            applyUserCommand = new RelayCommand(ApplyUser, () => CanSaveUser); //predicate required before enable
            removeUserCommand = new RelayCommand(RemoveUser, () => !CanEnterUserInfo);//predicate required before enable

            // Placeholder until an account is selected; SelectedAccount replaces it.
            currentUser = new UserItem
            {
                User = new EUser()
            };

            UserAccountContext.Instance.PropertyChanged += Instance_PropertyChanged;


            usersToBeRegistered = new Dictionary<string, UserItem>();
            registeredUsers = new Dictionary<long, UserItem>();
            var users = UserAccountContext.Instance.GetRegisteredUsers();
            foreach (var KVPair in users)
            {
                UserItem item = new UserItem();
                // Already registered users are treated as validated and applied, so selecting
                // their account locks editing and Apply.
                item.HasBeenAppliedToAccount = true;
                item.HasBeenValidated = true;
                item.User = KVPair.Value;

                // Users without a current account have no key for this map and are skipped.
                if (KVPair.Value.CurrentAccount != null)
                {
                    registeredUsers[KVPair.Value.CurrentAccount.AccountId] = item;
                }
            }
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AccountsToBeRegistered"){

                //update the users based on the state of accounts
                PPSAccounts = isAccountFilterChecked ?
                UserAccountContext.Instance.GetAccountsWithNoUsers() :
                UserAccountContext.Instance.GetAllAccounts();
                AccountsFound = UserAccountContext.Instance.GetAllAccounts().Count > 0;

                var toBeRemoved = new List<String>();
                // Keys to drop are collected first and removed afterwards, because removing from a
                // Dictionary while enumerating it throws InvalidOperationException. With the
                // filter on, accounts that now have users fall out of PPSAccounts, so their drafts
                // are dropped too.
                var accountsIcaos = new List<String>(PPSAccounts.Select(x => x.ICAO_ID));
                foreach (var foo in usersToBeRegistered)
                {
                    if (!accountsIcaos.Contains(foo.Key))
                    {
                        toBeRemoved.Add(foo.Key);
                    }
                }

                foreach(var x in toBeRemoved)
                {
                    usersToBeRegistered.Remove(x);
                }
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



        public RelayCommand TestUserCommand
        {
            get { return testUserCommand; }
        }



        public RelayCommand ApplyUserCommand
        {
            get { return applyUserCommand; }
        }

        public RelayCommand RemoveUserCommand
        {
            get { return removeUserCommand; }
        }

        public ObservableCollection<EAccount> PPSAccounts
        {
            get { return ppsAccounts; }
            set
            {            
                ppsAccounts = value;
                RaisePropertyChanged(() => PPSAccounts);
            }
        }




        public EAccount SelectedAccount
        {
            get { return selectedAccount; }
            set
            {
                selectedAccount = value;
                RaisePropertyChanged(() => SelectedAccount);

                // Lookup order is a draft first, then a registered user, then a new draft. For
                // example, an account whose ICAO_ID has no draft but whose AccountId is in
                // registeredUsers shows that user, locked.
                if (selectedAccount != null)
                {
                    if (usersToBeRegistered.ContainsKey(selectedAccount.ICAO_ID))
                    {
                        currentUser = usersToBeRegistered[selectedAccount.ICAO_ID];
                    }
                    else if (registeredUsers.ContainsKey(selectedAccount.AccountId))
                    {
                        currentUser = registeredUsers[selectedAccount.AccountId];
                    }
                    else
                    {
                        currentUser = new UserItem
                        {
                            User = new EUser()
                        };
                        currentUser.User.CurrentAccount = selectedAccount;
                        // A new draft is stored right away, so switching accounts and back keeps
                        // the typed values.
                        usersToBeRegistered[selectedAccount.ICAO_ID] = currentUser;
                    }


                    IsAccountSelected = true;

                    CanEnterUserInfo = !currentUser.HasBeenAppliedToAccount;

                    // Apply is enabled only for an entry that passed Test and is not yet applied.
                    CanSaveUser = (currentUser.HasBeenValidated && !currentUser.HasBeenAppliedToAccount);
                }
                else
                {
                    currentUser = null;
                    IsAccountSelected = false;
                    CanEnterUserInfo = false;
                }

                // Raised in every case so the view shows the newly selected entry's fields, or
                // empty strings when nothing is selected.
                RaisePropertyChanged(() => Username);
                RaisePropertyChanged(() => Password);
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
                // Split after three characters with no change of case. For example, "abc123"
                // becomes prefix "abc" and id "123", while "ab" becomes EUserName("ab").
                if (value.Length > 3)
                {
                    var prefix = value.Substring(0, 3);
                    var id = value.Substring(3);
                    currentUser.User.UserName = new EUserName(prefix, id);
                }
                else
                {
                    currentUser.User.UserName = new EUserName(value);
                }

                // Any edit clears the validation and disables Apply until Test passes again.
                CanSaveUser = false;
                currentUser.HasBeenValidated = false;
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
                CanSaveUser = false;
                currentUser.HasBeenValidated = false;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool IsAccountFilterChecked
        {
            get => isAccountFilterChecked;
            set
            {
                isAccountFilterChecked = value;
                RaisePropertyChanged(() => IsAccountFilterChecked);

                // Switching the filter reloads the list and clears the selection, which also sets
                // currentUser to null.
                PPSAccounts = value ? UserAccountContext.Instance.GetAccountsWithNoUsers() : UserAccountContext.Instance.GetAllAccounts();
                SelectedAccount = null;//Reset selected account if filter changes
            }
        }

        public bool CanEnterUserInfo
        {
            get => canEnterUserInfo;
            set
            {
                canEnterUserInfo = value;
                RaisePropertyChanged(() => CanEnterUserInfo);
                RemoveUserCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Private but still raised for bindings; it is the predicate behind ApplyUserCommand.
        /// </summary>
        private bool CanSaveUser
        {
            get => canApplyUser;
            set
            {
                canApplyUser = value;
                RaisePropertyChanged(() => CanSaveUser);
                ApplyUserCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsAccountSelected
        {
            get => isAccountSelected;
            set
            {
                isAccountSelected = value;
                RaisePropertyChanged(() => IsAccountSelected);
            }
        }

        public bool AccountsFound
        {
            get => accountsFound;
            set
            {
                accountsFound = value;
                RaisePropertyChanged(() => AccountsFound);
                RaisePropertyChanged(() => NoAccountsFound);
            }
        }

        public bool NoAccountsFound {
            get {
                return !AccountsFound;
            }
        }

        /// <summary>
        /// Marks the entry applied, locks its fields and disables Apply, which enables Remove
        /// through the CanEnterUserInfo predicate, then queues the user in the shared context.
        /// </summary>
        private void ApplyUser()
        {
            if (currentUser != null)
            {
                currentUser.HasBeenAppliedToAccount = true;
                CanEnterUserInfo = false; //Once applied, don't allow for user editing unless user is removed
                CanSaveUser = false;

                UserAccountContext.Instance.AddUserToBeRegistered(currentUser.User);
            }
        }

        /// <summary>
        /// Reverses ApplyUser. Apply is re-enabled when both fields are non-blank, without running
        /// Test again, and the user is taken out of the context's queue.
        /// </summary>
        private void RemoveUser()
        {
            if (currentUser != null)
            {
                currentUser.HasBeenAppliedToAccount = false;
                CanEnterUserInfo = true; //Before removing, allow for user edit
                CanSaveUser = (!currentUser.HasBeenAppliedToAccount &&
                               !string.IsNullOrWhiteSpace(currentUser.User.Password) &&
                               !string.IsNullOrWhiteSpace(currentUser.User.UserName.UserName));

                UserAccountContext.Instance.RemoveUserToBeRegistered(currentUser.User); //Undo the "ApplyUser()" status
            }
        }

        private void TestUser()
        {
            if (currentUser != null && currentUser.User != null)
            {
                // Only a passing check marks the entry validated. Apply then also needs the entry
                // not applied and both fields non-blank; for example, a validated entry with a
                // blank password still leaves Apply disabled.
                if (WebServiceFactoryFacade.GetControlPanelService().ValidateUserCredentials(currentUser.User))
                {
                    WpfMessageBox.Show(
                        "Username/Password OK!",
                        "Username/Password Test",
                        MessageBoxButton.OK,
                        MessageBoxImage.Information
                    );

                    currentUser.HasBeenValidated = true;
                    CanSaveUser = (!currentUser.HasBeenAppliedToAccount &&
                                   !string.IsNullOrWhiteSpace(currentUser.User.Password) &&
                                   !string.IsNullOrWhiteSpace(currentUser.User.UserName.UserName));
                }
                else
                {
                    WpfMessageBox.Show(
                        "Username/Password verification failed!!",
                        "Username/Password Test",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error
                    );

                    currentUser.HasBeenValidated = false;
                    CanSaveUser = false;
                }
            }
            else
            {
                WpfMessageBox.Show(
                    "Username/Password verification failed!!",
                        "Username/Password Test",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error
                );

                // With no current user there is nothing to mark as not validated.
                if (currentUser != null)
                {
                    currentUser.HasBeenValidated = false;
                }
                CanSaveUser = false;
            }
        }

        public override void Activate() { }
    }

    /// <summary>
    /// Per-account entry on the user page: the user plus flags for whether its credentials passed
    /// Test and whether it has been applied to its account.
    /// </summary>
    public class UserItem
    {
        public bool HasBeenValidated { get; set; }
        public bool HasBeenAppliedToAccount { get; set; }
        public EUser User { get; set; }
    }
}
