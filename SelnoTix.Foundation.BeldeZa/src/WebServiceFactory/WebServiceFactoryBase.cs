/*
 * Turns a web service specification into a configured BasicHttpBinding and endpoint, then asks the
 * derived factory to build its generated client on them. The security mode follows from the URL
 * scheme and the authentication flag, and the proxy is explicit, system default or none.
 * WebServiceSpecification must be set first, and any failure is logged through WriteExceptionToLog
 * and rethrown.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using System;
using System.ServiceModel;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    /// <summary>
    /// Builds the BasicHttpBinding (quotas, timeout, proxy, security) and the endpoint from the
    /// WebServiceSpecification; the derived factory creates its generated client on them.
    /// </summary>
    public abstract class WebServiceFactoryBase<TChannel> : IWebServiceFactory<TChannel> where TChannel : class
    {
        public IWebServiceSpecification WebServiceSpecification { get; set; }

        public ClientBase<TChannel> CreateWebServiceClient()
        {
            try
            {
                var spec = WebServiceSpecification;
                // A null or relative Url makes the Uri constructor throw, which lands in the catch
                // below.
                var uri = new Uri(spec.Url);
                bool https = uri.Scheme == Uri.UriSchemeHttps;
                var binding = new BasicHttpBinding(https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
                {
                    MaxReceivedMessageSize = spec.MaxReceivedMessageSize,
                    MaxBufferSize = spec.MaxBufferSize,
                };
                binding.ReaderQuotas.MaxDepth = spec.ReaderQuotasMaxDepth;
                binding.ReaderQuotas.MaxArrayLength = spec.ReaderQuotasMaxArrayLength;
                binding.ReaderQuotas.MaxStringContentLength = spec.ReaderQuotasMaxStringContentLength;
                // A zero or negative TimeOut leaves the binding's default timeouts; TimeOut 30
                // gives all four timeouts 30 seconds.
                if (spec.TimeOut > 0)
                {
                    // TimeOut is in seconds (PPS2CBSettings.IPTimeout / 1000).
                    var timeout = TimeSpan.FromSeconds(spec.TimeOut);
                    binding.OpenTimeout = binding.SendTimeout = binding.ReceiveTimeout = binding.CloseTimeout = timeout;
                }
                // With https the user name is sent in the SOAP message under transport security;
                // with http it is sent as an HTTP Basic header.
                if (spec.UseUserAuthentication)
                {
                    if (https)
                    {
                        binding.Security.Mode = BasicHttpSecurityMode.TransportWithMessageCredential;
                        binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
                    }
                    else
                    {
                        binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                        binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                    }
                }
                var proxy = spec.WebServiceProxySpecification;
                bool proxyAuthentication = false;
                if (proxy != null && proxy.ProxyMode == WebServiceProxyMode.UseProxy && !string.IsNullOrEmpty(proxy.ProxyAddress))
                {
                    string address = proxy.ProxyAddress.Contains("://") ? proxy.ProxyAddress : "http://" + proxy.ProxyAddress;
                    binding.UseDefaultWebProxy = false;
                    binding.BypassProxyOnLocal = false;
                    binding.ProxyAddress = new UriBuilder(address) { Port = proxy.ProxyPort }.Uri;
                    if (proxy.UseProxyAuthentication)
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        proxyAuthentication = true;
                    }
                }
                else
                {
                    // Reached also when UseProxy has an empty address; the system default proxy is
                    // then used only if UseSystemProxy is set.
                    binding.UseDefaultWebProxy = proxy == null || proxy.ProxyMode == WebServiceProxyMode.AutoProxy || proxy.UseSystemProxy;
                }

                var client = CreateSpecificClient(binding, new EndpointAddress(uri));
                // Proxy credentials fill the client's UserName slot only when user authentication
                // is off, since otherwise that slot is meant for the caller's own login.
                if (proxyAuthentication && !spec.UseUserAuthentication)
                {
                    client.ClientCredentials.UserName.UserName = proxy.ProxyUser;
                    client.ClientCredentials.UserName.Password = proxy.ProxyPassword;
                }
                return client;
            }
            catch (Exception ex)
            {
                WriteExceptionToLog(ex);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        protected abstract ClientBase<TChannel> CreateSpecificClient(BasicHttpBinding binding, EndpointAddress endpoint);

        protected abstract void WriteExceptionToLog(Exception ex);
    }
}
