/*
 * Fetches a CBUser record by passing the user name and password straight to the injected SOAP
 * client. It adds no checks, caching or error handling of its own.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class BraraFenUserService : IBraraFenUserService
    {
        private readonly WebServiceCBUserSoapClient _client;

        public BraraFenUserService(WebServiceCBUserSoapClient client)
        {
            _client = client;
        }

        public CBUser GetCBUser(string userName, string passWord)
        {
            return _client.GetCBUser(userName, passWord);
        }
    }
}
