/*
 * Holds the live update proxy and server settings as plain strings, the port included, and builds
 * ProxyEncodedPassword from ProxyPassword each time it is read.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using System;
using System.Text;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class ELiveUpdateProxySettings : ILiveUpdateProxySettings
    {
        public string UseProxy { get; set; }
        public string ProxyPort { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyEncodedPassword
        {
            get
            {
                // Base64 of the UTF-8 bytes of the password, with a null password treated as
                // empty, which gives an empty string. For example, "ab" gives "YWI=". This is a
                // reversible encoding, and nothing is stored here.
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(ProxyPassword ?? string.Empty));
            }
        }

        public string DownloadRootFolder
        {
            get;
            set;
        }

        public string ServerAddressNAV
        {
            get;
            set;
        }

        public string ServerAddressMET
        {
            get;
            set;
        }

        public string ServerAddressWX
        {
            get;
            set;
        }

        public string NavItemListSource
        {
            get;
            set;
        }
    }
}
