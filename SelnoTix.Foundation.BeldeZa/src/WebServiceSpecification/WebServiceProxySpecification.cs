/*
 * Holds proxy settings for a web-service client and turns text configuration values into them.
 * Each Set method parses one string. Null or empty input leaves ProxyPort and ProxyMode unchanged,
 * while the two boolean setters fall back to false. Text matches are case-insensitive through
 * ToUpperInvariant.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.WebServiceSpecification
{
    public class WebServiceProxySpecification : IWebServiceProxySpecification
    {
        public WebServiceProxyMode ProxyMode
        {
            get;
            set;
        }

        public int ProxyPort
        {
            get;
            set;
        }

        public string ProxyAddress
        {
            get;
            set;
        }

        public bool UseProxyAuthentication
        {
            get;
            set;
        }

        public string ProxyUser
        {
            get;
            set;
        }

        public string ProxyPassword
        {
            get;
            set;
        }

        public bool UseSystemProxy
        {
            get;
            set;
        }

        /// <summary>
        /// Text that fails to parse, such as "80a", also keeps the previous port, while "8080" sets
        /// 8080. There is no range check, so "-1" or "70000" are accepted as they are.
        /// </summary>
        public void SetProxyPort(string proxyPortString)
        {
            if (string.IsNullOrEmpty(proxyPortString))
            {
                return;
            }

            if (int.TryParse(proxyPortString, out int result))
            {
                ProxyPort = result;
            }
        }

        public void SetProxyMode(string proxyModeString)
        {
            if (string.IsNullOrEmpty(proxyModeString))
            {
                return;
            }

            // Any non-empty value other than YES or AUTO selects None. For example, "auto" gives
            // AutoProxy and "no" or "maybe" gives None.
            string text = proxyModeString.ToUpperInvariant();
            if (text == "YES")
            {
                ProxyMode = WebServiceProxyMode.UseProxy;
            }
            else if (text == "AUTO")
            {
                ProxyMode = WebServiceProxyMode.AutoProxy;
            }
            else
            {
                ProxyMode = WebServiceProxyMode.None;
            }
        }

        /// <summary>
        /// Only "yes" in any letter case enables authentication. Null, empty or any other text sets
        /// it to false, even if it was true before.
        /// </summary>
        public void SetUseProxyAuthentication(string useProxyAuthenticationString)
        {
            UseProxyAuthentication = !string.IsNullOrEmpty(useProxyAuthenticationString) && useProxyAuthenticationString.ToUpperInvariant() == "YES";
        }

        public void SetUseSystemProxy(string useSystemProxyString)
        {
            // Uses the same rule as the authentication flag: "YES" or "Yes" turns it on, anything
            // else turns it off.
            UseSystemProxy = !string.IsNullOrEmpty(useSystemProxyString) && useSystemProxyString.ToUpperInvariant() == "YES";
        }
    }
}
