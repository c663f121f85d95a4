/*
 * Exposes the access token of a token response as a read-only string.
 */
namespace SelnoTix.Domain.ASInterfaces.UserInterfaces
{
    public interface IPPSTokenResponse
    {
        string AccessToken { get; }
    }
}
