/*
 * Carries what a client factory needs to reach a web service: authentication flag, address,
 * timeout, message and reader-quota limits, and a nested proxy specification. The constructor
 * fills in the limits and proxy defaults, while Url stays null and TimeOut stays 0 until set.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.WebServiceSpecification
{
    public class WebServiceSpecification : IWebServiceSpecification
    {
        public bool UseUserAuthentication
        {
            get;
            set;
        }

        public string Url
        {
            get;
            set;
        }

        public double TimeOut
        {
            get;
            set;
        }

        public long MaxReceivedMessageSize
        {
            get;
            set;
        }

        public int MaxBufferSize
        {
            get;
            set;
        }

        public int ReaderQuotasMaxDepth
        {
            get;
            set;
        }

        public int ReaderQuotasMaxArrayLength
        {
            get;
            set;
        }

        public int ReaderQuotasMaxStringContentLength
        {
            get;
            set;
        }

        public IWebServiceProxySpecification WebServiceProxySpecification
        {
            get;
            set;
        }

        public WebServiceSpecification()
        {
            UseUserAuthentication = false;
            // 2147483647 equals int.MaxValue, so the received-message limit matches MaxBufferSize.
            MaxReceivedMessageSize = 2147483647L;
            MaxBufferSize = int.MaxValue;
            // Nesting depth stays bounded at 32, unlike the array and string quotas.
            ReaderQuotasMaxDepth = 32;
            ReaderQuotasMaxArrayLength = int.MaxValue;
            ReaderQuotasMaxStringContentLength = int.MaxValue;
            // After construction a proxy specification always exists, with port 80, ProxyMode at
            // its enum default and both flags false, until the Set methods change it or the
            // property is replaced.
            WebServiceProxySpecification = new WebServiceProxySpecification
            {
                ProxyPort = 80
            };
        }
    }
}
