/*
 * Shows the users and accounts queued in the shared UserAccountContext singleton and, once the
 * user confirms, commits them in one call. The page learns about changes only through the
 * context's PropertyChanged event. A "UsersToBeRegistered" change rebuilds a local snapshot
 * collection. An "AccountsToBeRegistered" change re-announces a property that reads straight
 * through to the context. Both refresh the Has/HasNo flags the view binds to. The create command
 * is gated by CanCommitChanges; a successful commit disables it, turns Cancel off, turns Next on
 * and moves the wizard forward.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using SelnoTix.Domain.Users;
using SelnoTix.UIUtilities.ASMessageBox;
using GalaSoft.MvvmLight.Command;
using MVVMWizard;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;

namespace PPS8Wizards.ViewModel.WizardPages
{
    public class ConfirmationPageViewModel : WizardPageViewModelBase
    {
        private string pageDescription;
        private bool canCommitChanges;
        private bool hasUsers;
        private bool hasAccounts;
        private EUser selectedUser;
        private EAccount selectedAccount;
        private RelayCommand createCommand;

        private ObservableCollection<EUser> usersToBeRegistered;

        public ConfirmationPageViewModel(string header, string stepName, string pageDescription)
        {
            Header = header;
            StepName = stepName;
            PageDescription = pageDescription;
            NextButtonContent = "_Next";
            BackButtonContent = "_Back";
            CancelButtonContent = "_Cancel";
            AllowNext = false;
            AllowCancel = true; //Otherwise, if users don't commit (create user acct w/ entities), they won't be able to cancel

            // The command must exist before CanCommitChanges is assigned on the next line, because
            // that setter calls CreateCommand.RaiseCanExecuteChanged and would throw a
            // NullReferenceException on a null command.
            createCommand = new RelayCommand(CommitChanges, () => CanCommitChanges);
            CanCommitChanges = true;

            // No snapshot is taken here, so UsersToBeRegistered stays null and HasUsers false
            // until the context first raises a change for that name.
            UserAccountContext.Instance.PropertyChanged += Instance_PropertyChanged;
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UsersToBeRegistered")
            {
                // The snapshot is a new collection built from the context's values, so later
                // additions in the context reach the view only when the context raises this
                // property name again.
                UsersToBeRegistered = new ObservableCollection<EUser>(UserAccountContext.Instance.UsersToBeRegistered.Values);

                HasUsers = UsersToBeRegistered.Count > 0;
            }
            else if (e.PropertyName == "AccountsToBeRegistered")
            {
                // No copy is needed here: AccountsToBeRegistered reads the context's collection
                // directly, so announcing the change is enough for bindings to re-read it.
                RaisePropertyChanged(() => AccountsToBeRegistered);
                // The null check covers a context that has not yet created its account collection;
                // in that case the page reports no accounts.
                HasAccounts = AccountsToBeRegistered != null && AccountsToBeRegistered.Count > 0;
            }

        }

        public RelayCommand CreateCommand
        {
            get { return createCommand; }
        }

        public bool CanCommitChanges
        {
            get => canCommitChanges;

            set
            {
                canCommitChanges = value;
                RaisePropertyChanged(() => CanCommitChanges);
                // Makes the bound create button re-query the command's predicate, which reads this
                // same field.
                CreateCommand.RaiseCanExecuteChanged();
            }
        }

        public bool HasAccounts
        {
            get => hasAccounts;

            set
            {
                hasAccounts = value;
                RaisePropertyChanged(() => HasAccounts);
                // HasNoAccounts has no field of its own and is derived from HasAccounts, so both
                // names are raised whenever the flag changes.
                RaisePropertyChanged(() => HasNoAccounts);

            }
        }

        public bool HasUsers
        {
            get => hasUsers;

            set
            {
                hasUsers = value;
                RaisePropertyChanged(() => HasUsers);
                RaisePropertyChanged(() => HasNoUsers);
            }
        }

        public bool HasNoAccounts
        {
            get { return !HasAccounts; }
        }

        public bool HasNoUsers
        {
            get { return !HasUsers; }
        }

        public ObservableCollection<EUser> UsersToBeRegistered
        {
            get { return usersToBeRegistered; }
            set
            {
                usersToBeRegistered = value;
                RaisePropertyChanged(() => UsersToBeRegistered);
            }
        }
        /// <summary>
        /// Pass-through to the singleton: setting this replaces the context's collection itself,
        /// not a copy held by this page.
        /// </summary>
        public ObservableCollection<EAccount> AccountsToBeRegistered
        {
            get => UserAccountContext.Instance.AccountsToBeRegistered;
            set
            {
                UserAccountContext.Instance.AccountsToBeRegistered = value;
                RaisePropertyChanged(() => AccountsToBeRegistered);
            }
        }


        public EAccount SelectedAccount
        {
            get => selectedAccount;
            set
            {
                selectedAccount = value;
                RaisePropertyChanged(() => SelectedAccount);
            }

        }
        public EUser SelectedUser
        {
            get => selectedUser;
            set
            {
                selectedUser = value;
                RaisePropertyChanged(() => SelectedUser);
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


        /// <summary>
        /// Runs only after a Yes in the confirmation box; No leaves every flag untouched.
        /// </summary>
        private void CommitChanges()
        {
            if (WpfMessageBox.Show(
                 "Accounts and Users are about to be created and registered. Are you sure?",
                 "Confirmation",
                 MessageBoxButton.YesNo,
                 MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // A failed commit shows its message and leaves the page as it was, so the user can
                // retry or cancel.
                var result = UserAccountContext.Instance.CommitChanges(UserAccountContext.CommitChangeType.Default);
                if (!result.Status)
                {
                    WpfMessageBox.Show(result.Message, "Confirmation", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // After a successful commit, Cancel is turned off and the create command is
                // disabled, so the same set cannot be committed a second time from this page.
                AllowCancel = false;
                AllowNext = true;
                CanCommitChanges = false;
                // Records the commit on the shared context, where any other page reading the
                // singleton can see it.
                UserAccountContext.Instance.HasCommittedChanges = true;

                NavigateForward();
            }
        }



        /// <summary>
        /// Nothing to load on activation, because the page's data arrives through the context's
        /// change events.
        /// </summary>
        public override void Activate() { }
    }
}
