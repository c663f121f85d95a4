namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    /// <summary>
    /// The application settings: directories, installed data sets, users and accounts.
    /// </summary>
    public interface IDomainSettings
    {
    }
}
