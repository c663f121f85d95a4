/*
 * Keeps the access and refresh tokens from a token response and reports when the pair should be
 * renewed.
 */
using System;
using IdentityModel.Client;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    internal class CachedToken
    {
        private readonly DateTime expiresAt;
        public CachedToken(TokenResponse tokenResponse)
        {
            // Expiry is set at half the lifetime: ExpiresIn 3600 gives 1800 seconds, so renewal
            // starts while the token is still valid.
            expiresAt = DateTime.UtcNow.AddSeconds(tokenResponse.ExpiresIn * 0.5);
            AccessToken = tokenResponse.AccessToken;
            RefreshToken = tokenResponse.RefreshToken;
        }

        public bool IsExpired()
        {
            return expiresAt < DateTime.UtcNow;
        }

        public string AccessToken { get; }
        public string RefreshToken { get; }
    }
}
