/*
 * Hands out access tokens for user names, keeping one CachedToken per user name in a concurrent
 * dictionary so that repeated calls can reuse or refresh a token instead of logging in again.
 * GetToken holds a single semaphore for its whole run, so only one lookup, refresh or password
 * request is in progress at a time across all users. It first returns an unexpired cached token,
 * then tries the refresh token, and finally requests a new token with the password grant. On
 * success, CreateToken and RefreshToken both replace the cache entry; on failure, they log and
 * return null.
 */
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.Client;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class TokenService : ITokenService
    {
        /// <summary>
        /// A SemaphoreSlim with count one acts as an async-friendly lock; unlike the lock
        /// statement, it can be held across await.
        /// </summary>
        private SemaphoreSlim _lock;
        private readonly TokenClient tokenClient;
        /// <summary>
        /// Keyed by the user name exactly as the caller passed it.
        /// </summary>
        private readonly ConcurrentDictionary<string, CachedToken> tokenCache;
        /// <summary>
        /// Space-separated scopes sent with the password request; the refresh request sends none.
        /// </summary>
        private const string Scopes = "openid offline_access web_configuration routes";

        public TokenService(TokenClient tokenClient)
        {
            this.tokenClient = tokenClient;
            _lock = new SemaphoreSlim(1, 1);
            tokenCache = new ConcurrentDictionary<string, CachedToken>();
        }

        public async Task<IPPSTokenResponse> GetToken(string username, string password)
        {
            await _lock.WaitAsync();

            try
            {
                if (tokenCache.TryGetValue(username, out var currentCachedToken))
                {
                    //If cached token is valid then just return it
                    if (!currentCachedToken.IsExpired())
                    {
                        return new PPSTokenResponse(currentCachedToken.AccessToken);
                    }

                    // An expired entry is refreshed first; if that returns null, control falls
                    // through to a full password request.
                    var refreshedCachedToken = await RefreshToken(username, currentCachedToken);
                    if (refreshedCachedToken != null)
                    {
                        return new PPSTokenResponse(refreshedCachedToken.AccessToken);
                    }
                }

                var retrievedNewCachedToken = await CreateToken(username, password);
                // When the password request fails, callers get a response with an empty access
                // token rather than null or an exception. Any stale cache entry stays in place, so
                // the next call tries the refresh again.
                if (retrievedNewCachedToken == null)
                {
                    return new PPSTokenResponse(string.Empty);
                }

                return new PPSTokenResponse(retrievedNewCachedToken.AccessToken);
            }
            finally
            {
                // Released in finally so that a throwing token request cannot leave the semaphore
                // held and block every later call.
                _lock.Release();
            }
        }

        private async Task<CachedToken> CreateToken(string username, string password)
        {
            var tokenResponse = await tokenClient.RequestPasswordTokenAsync(username.ToLower(), password.ToLower(), Scopes);

            if (tokenResponse.IsError)
            {
                var logText = "An error occured getting password token from the identity server: " + tokenResponse.Error;
                ASLogManager.Instance.GetLogger(typeof(TokenService)).Debug(logText);
                return null;
            }

            ASLogManager.Instance.GetLogger(typeof(TokenService)).Debug("Token successfully retrieved from the TokenService");
            var cachedToken = new CachedToken(tokenResponse);
            // AddOrUpdate with a factory that returns the new token overwrites any older entry for
            // this user name.
            tokenCache.AddOrUpdate(username, cachedToken, (_, __) => cachedToken);
            return cachedToken;
        }

        private async Task<CachedToken> RefreshToken(string username, CachedToken currentToken)
        {
            // Without a refresh token there is nothing to exchange, so returning null sends
            // GetToken on to the password request.
            if (string.IsNullOrEmpty(currentToken.RefreshToken))
            {
                return null;
            }

            var tokenResponse = await tokenClient.RequestRefreshTokenAsync(currentToken.RefreshToken);

            if (tokenResponse.IsError)
            {
                var logText = "An error occured while refreshing token at the identity server: " + tokenResponse.Error;
                ASLogManager.Instance.GetLogger(typeof(TokenService)).Debug(logText);
                return null;
            }

            ASLogManager.Instance.GetLogger(typeof(TokenService)).Debug("Token successfully refreshed from the TokenService");
            var cachedToken = new CachedToken(tokenResponse);
            tokenCache.AddOrUpdate(username, cachedToken, (_, __) => cachedToken);
            return cachedToken;
        }
    }
}
