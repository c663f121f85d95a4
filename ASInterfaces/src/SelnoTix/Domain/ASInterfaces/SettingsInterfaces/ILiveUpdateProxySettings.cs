/*
 * Holds proxy, download folder and server address settings as strings. UseProxy and ProxyPort are
 * strings too, not bool or int. ProxyEncodedPassword is the only read-only member.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface ILiveUpdateProxySettings
    {
        string UseProxy { get; set; }
        string ProxyPort { get; set; }
        string ProxyAddress { get; set; }
        string ProxyUser { get; set; }
        string ProxyPassword { get; set; }
        string ProxyEncodedPassword { get; }
        string DownloadRootFolder { get; set; }
        string ServerAddressNAV { get; set; }
        string ServerAddressMET { get; set; }
        string ServerAddressWX { get; set; }
        string NavItemListSource { get; set; }
    }
}
