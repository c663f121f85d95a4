/*
 * Asynchronously exchanges a user name and password for an IPPSTokenResponse.
 */
using System.Threading.Tasks;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface ITokenService
    {
        Task<IPPSTokenResponse> GetToken(string username, string password);
    }
}
