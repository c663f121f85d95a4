/*
 * Chooses the web proxy for outgoing requests from the PPS2CBSettings values. It builds an
 * explicit proxy when UseProxy is "YES", and otherwise returns the system proxy or the framework
 * default.
 */
namespace SelnoTix.Legacy
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public class ASProxy
    {
        public static System.Net.IWebProxy GetProxy()
        {
            System.Net.IWebProxy webProxy;
            // The match is exact and case-sensitive, so "yes" or a null setting falls through to
            // the system or default proxy.
            if ((PPS2CBSettings.UseProxy ?? "") == "YES")
            {
                System.Net.WebProxy proxy;
                // A port that is not numeric, such as an empty setting, falls back to port 80.
                if (Information.IsNumeric(PPS2CBSettings.ProxyPort))
                {
                    proxy = new System.Net.WebProxy(PPS2CBSettings.ProxyAddress, Conversions.ToInteger(PPS2CBSettings.ProxyPort));
                }
                else
                {
                    proxy = new System.Net.WebProxy(PPS2CBSettings.ProxyAddress, 80);
                }
                // ProxyUser and ProxyPassword are read only on this explicit-proxy branch and only
                // when ProxyAuth is exactly "YES".
                if (PPS2CBSettings.ProxyAuth == "YES")
                {
                    System.Net.ICredentials credentials = new System.Net.NetworkCredential(PPS2CBSettings.ProxyUser, PPS2CBSettings.ProxyPassword);
                    proxy.Credentials = credentials;
                }
                webProxy = proxy;
            }
            else
            {
                if (PPS2CBSettings.UseSystemProxy == "YES")
                {
                    return System.Net.WebRequest.GetSystemWebProxy();
                }
                return System.Net.WebRequest.DefaultWebProxy;
            }
            return webProxy;
        }
    }
}
