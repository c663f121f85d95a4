/*
 * Walks the account and user registration of the UserAccountContext singleton against the
 * installation fixture. An account is queued and committed on its own first, and then a user for
 * it is queued and committed. A reset afterwards makes the context read its state back, so the
 * last assertions see what was stored.
 */
using System.IO;
using System.Linq;
using PPS8Wizards.ViewModel;
using SelnoTix.Domain.Configurations.Entity.Users;
using SelnoTix.Domain.Users;
using SelnoTix.Utility.ASIoUtility;
using Xunit;

namespace SelnoTix.Tests
{
    public class PPS8WizardsViewModelWizardPagesTests : IClassFixture<DomainInstallationFixture>
    {
        private readonly DomainInstallationFixture m_Installation;

        public PPS8WizardsViewModelWizardPagesTests(DomainInstallationFixture installation)
        {
            m_Installation = installation;
        }

        [Fact]
        public void QueuedAccountAndUserAreCommittedToTheInstalledUsers()
        {
            var context = UserAccountContext.Instance;
            // The singleton may hold state from earlier tests, so it is reset first.
            context.ResetUserAccountContext();
            var account = new EAccount { Name = "NEWAIR", ICAO_ID = "NEW", Path = new ASDirectory(Path.Combine(m_Installation.Root, "Shared", "NEW")) };
            context.AddAccountToBeRegistered(account);
            // ABCAIR comes from the installation. A queued account already shows in
            // GetAllAccounts, and with no user yet it also counts among the accounts with no
            // users.
            Assert.Equal(new[] { "ABCAIR", "NEWAIR" }, context.GetAllAccounts().Select(a => a.Name));
            Assert.Contains(account, context.GetAccountsWithNoUsers());

            // An empty Message means the commit succeeded. Committing only the new accounts
            // creates the account's folder.
            Assert.Equal("", context.CommitChanges(UserAccountContext.CommitChangeType.OnlyNewAccounts).Message);
            Assert.True(Directory.Exists(account.Path.Path));
            Assert.DoesNotContain(context.GetRegisteredUsers().Values, u => u.UserName.ToString() == "NEWPILOT");

            context.AddUserToBeRegistered(new EUser { UserName = new EUserName("NEWPILOT"), Password = "secret", CurrentAccount = account });
            // Queuing a user for the account takes it off the list of accounts with no users
            // before anything is committed.
            Assert.DoesNotContain(account, context.GetAccountsWithNoUsers());
            Assert.Equal("", context.CommitChanges(UserAccountContext.CommitChangeType.Default).Message);
            context.ResetUserAccountContext();

            Assert.Contains(context.GetRegisteredUsers().Values, u => u.UserName.ToString() == "NEWPILOT" && u.CurrentAccount.Name == "NEWAIR");
            Assert.Contains(context.GetRegisteredAccounts(), a => a.Name == "NEWAIR" && a.ICAO_ID == "NEW");
        }
    }
}
