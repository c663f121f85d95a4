/*
 * Connection settings for a web service client: URL, timeout, message and buffer size limits, XML
 * reader quotas, a user-authentication flag and nested proxy settings.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IWebServiceSpecification {
        bool UseUserAuthentication { get; set; }
        string Url { get; set; }
        double TimeOut { get; set; }
        long MaxReceivedMessageSize { get; set; }
        int MaxBufferSize { get; set; }
        int ReaderQuotasMaxDepth { get; set; }
        int ReaderQuotasMaxArrayLength { get; set; }
        int ReaderQuotasMaxStringContentLength { get; set; }
        IWebServiceProxySpecification WebServiceProxySpecification { get; set; }
    }
}
