/*
 * Holds the SQL Server role, server name, credentials and a connection string, all as settable
 * strings.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface ISqlServerSettings
    {
        string Role { get; set; }
        string Servername { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string ConnectionString { get; set; }
    }
}
