using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository
{
    /// <summary>
    /// The managers shared by all users: application settings, licences and the per-user repositories.
    /// </summary>
    public interface IGenericManagersRepository : IManagersRepository
    {
        IDomainSettings ApplicationSettings { get; }
        IManagersRepository GetDefaultUserManagerRepository();
        IUserSpecificManagersRepository UserInstance(IUser user);
        IMUserLicenseManager GetUserLicenseManager();
    }
}
