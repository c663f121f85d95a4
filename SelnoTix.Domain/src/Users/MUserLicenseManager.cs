using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using PPSCodeVerify;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;

namespace SelnoTix.Domain.Users
{
    /// <summary>The licence of a user: the modules the customer codes of the user's account unlock.</summary>
    public class EUserLicense : IUserLicense
    {
        public EUserLicense(ILicensedModules licensedModules)
        {
            LicensedModules = licensedModules;
        }

        public ILicensedModules LicensedModules { get; }
    }

    /// <summary>
    /// Gives each user the licence of the account the user works in, from the account's customer codes
    /// (PPSCodeVerify: the customer code service, cached for the day). A user without an installed
    /// account has no licence. The licence is kept per user until a reload is asked for.
    /// </summary>
    public class MUserLicenseManager : IMUserLicenseManager
    {
        private readonly Dictionary<long, IUserLicense> m_Licenses = new Dictionary<long, IUserLicense>();

        public IUserLicense GetUserLicense(IUser user, bool reload = false)
        {
            var accountName = user?.CurrentAccount?.Name;
            if (string.IsNullOrEmpty(accountName) || MSettingsManager.Instance().GetAccountByPPSName(accountName) == null)
            {
                return null;
            }
            lock (m_Licenses)
            {
                if (reload || !m_Licenses.TryGetValue(user.Id, out var license))
                {
                    license = new EUserLicense(new Verify(accountName, reload));
                    m_Licenses[user.Id] = license;
                }
                return license;
            }
        }
    }
}
