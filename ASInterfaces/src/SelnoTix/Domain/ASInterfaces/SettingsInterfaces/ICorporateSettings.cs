using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    /// <summary>
    /// The settings an account shares with all its users.
    /// </summary>
    public interface ICorporateSettings
    {
        void SaveFeaturesSettings(IAccount account, IEFeaturesSettings featuresSettings);
    }
}
