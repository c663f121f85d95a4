using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    /// <summary>
    /// Gives the licence of a user.
    /// </summary>
    public interface IMUserLicenseManager
    {
        IUserLicense GetUserLicense(IUser user, bool reload = false);
    }
}
