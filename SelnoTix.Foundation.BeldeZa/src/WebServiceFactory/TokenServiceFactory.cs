/*
 * Builds a single token client for the identity server address given at construction. That client
 * is exposed through one TokenService, which every GetTokenService call returns unchanged.
 */
using System.Net.Http;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;
using IdentityModel.Client;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    public class TokenServiceFactory : ITokenServiceFactory
    {
        private const string ClientId = "YOUR_CLIENT_ID";
        private const string ClientSecret = "YOUR_CLIENT_SECRET";
        private readonly TokenService tokenService;

        public TokenServiceFactory(string identityServerUrl)
        {
            // This HttpClient is created once per factory and is used by every token request made
            // through the service.
            var handler = new HttpClient();
            var options = new TokenClientOptions
            {
                Address = identityServerUrl,
                ClientId = ClientId,
                ClientSecret = ClientSecret,
            };
            var client = new TokenClient(handler, options);
            tokenService = new TokenService(client);
        }

        public ITokenService GetTokenService()
        {
            return tokenService;
        }
    }
}
