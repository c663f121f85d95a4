/*
 * Exercises the infrastructure that modules rely on: the environment checks that decide whether a
 * module may start, dirty tracking on observable objects, and the main view model's switching
 * between child views. Account and User are minimal implementations whose IsValid flags drive the
 * checks. Contact is an observable with one tracked property, and Page records whether it is built
 * up or torn down.
 */
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using Infrastructure.EnviromenteCheck;
using Infrastructure.Interfaces;
using MvvmFoundation;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    public class UIInfrastructureTests
    {
        class Account : IAccount
        {
            public bool IsValid { get; set; }
            public long AccountId => 1;
            public string ICAO_ID => "ABC";
            public string Name => "Test";
            public ASDirectory Path => null;
            public bool IsActiveAutoUploadAccount { get; set; }
            public bool IsFSPAccount => false;
            public bool EnableAlternateFilingAccount => false;
            public IAccount AlternateFilingAccount => null;
        }

        class User : IUser
        {
            public bool IsValid { get; set; }
            public long Id => 1;
            public IUserName UserName => null;
            public string UserNameString => "ABC_TEST";
            public IUserLicense UserLicense => null;
            public string Password => "";
            public string EncodedPassword => "";
            public IAccount CurrentAccount { get; set; }
        }

        // The shell creates a module only when no check of its specification finds a critical problem.
        [Theory]
        [InlineData(true, true, true)]
        [InlineData(false, true, false)]
        [InlineData(true, false, false)]
        public void ModuleStartsOnlyForAValidUserInAnOpenAccount(bool userValid, bool accountValid, bool canStart)
        {
            var user = new User { IsValid = userValid, CurrentAccount = new Account { IsValid = accountValid } };
            // The module may start only if every check allows it, so one failing check is enough
            // to block it.
            var checks = new List<IEnviromenteCheck> { new IsUserValidCheck(user), new AccountClosedCheck(user.CurrentAccount) };
            Assert.Equal(canStart, checks.TrueForAll(c => c.CheckEnvironment().CanExecute));
            // When a check fails, its first result must be rated Critical.
            var failed = checks.Find(c => !c.CheckEnvironment().CanExecute);
            if (failed != null)
                Assert.Equal(ExecutionImpact.Critical, failed.CheckEnvironment().Result[0].Severity);
        }

        class Contact : AbstractObservableObject
        {
            string name;
            /// <summary>
            /// Going through Set rather than assigning the field is what lets the base class see
            /// the change.
            /// </summary>
            public string Name { get => name; set => Set(() => Name, ref name, value); }
        }

        // Edited data is dirty (the module then asks before closing); a fresh copy starts clean.
        [Fact]
        public void EditingAPropertyMakesTheObjectDirty()
        {
            var contact = new Contact { Name = "Tower" };
            // SetReadyForDirt takes the current values as the clean baseline, so the initializer's
            // assignment before it does not count as an edit.
            contact.SetReadyForDirt();
            // Writing the same value again leaves the object clean.
            contact.Name = "Tower";
            Assert.False(contact.IsDirty());
            contact.Name = "Ground";
            Assert.True(contact.IsDirty());
        }

        class Page : IViewModel
        {
            public bool Shown;
            public void BuildUpViewModel() => Shown = true;
            public void TearDownViewModel() => Shown = false;
        }

        class Main : AbstractMainViewModel
        {
            public Main(ViewModelCollection c) : base(c) { }
            public override void BuildUpViewModel() { }
            /// <summary>
            /// GetViewModel finds the registered view model by its type, so the Page added to the
            /// collection becomes the first view.
            /// </summary>
            public override void SetInitialViewModel() => CurrentViewModel = (IViewModel)ViewModels.GetViewModel(typeof(Page));
            public override void TearDownViewModel() { }
        }

        // Switching the module's view builds up the new view model and tears down the old one.
        [Fact]
        public void MainViewModelSwitchesBetweenViewModels()
        {
            var first = new Page();
            var collection = new ViewModelCollection();
            collection.AddViewModel(first);
            var main = new Main(collection);
            main.SetInitialViewModel();
            Assert.Same(first, main.CurrentViewModel);
            // Becoming the current view model built the page up.
            Assert.True(first.Shown);
            var second = new Page();
            // second was never added to the collection, yet assigning it directly still switches,
            // tearing down first and building up second.
            main.CurrentViewModel = second;
            Assert.False(first.Shown);
            Assert.True(second.Shown);
        }
    }
}
