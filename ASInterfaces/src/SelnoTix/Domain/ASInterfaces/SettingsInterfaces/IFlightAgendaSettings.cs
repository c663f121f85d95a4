/*
 * Holds a user name and a password, both as settable strings.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IFlightAgendaSettings
    {
        string User { get; set; }
        string Password { get; set; }
    }
}
