namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IUserSettings
    {
    }
}
