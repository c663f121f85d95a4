/*
 * Proxy settings for a web service client: mode, host and port, optional proxy credentials and a
 * system-proxy flag. The WebServiceProxyMode values are None 0, UseProxy 1 and AutoProxy 2.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IWebServiceProxySpecification {
        WebServiceProxyMode ProxyMode { get; set; }
        int ProxyPort { get; set; }
        string ProxyAddress { get; set; }
        bool UseProxyAuthentication { get; set; }
        string ProxyUser { get; set; }
        string ProxyPassword { get; set; }
        bool UseSystemProxy { get; set; }
    }
    public enum WebServiceProxyMode {
        None = 0,
        UseProxy = 1,
        AutoProxy = 2
    }
}
