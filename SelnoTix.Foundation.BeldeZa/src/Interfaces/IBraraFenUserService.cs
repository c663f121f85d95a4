/*
 * Declares a lookup that returns a CBUser for a given user name and password.
 */
using SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IBraraFenUserService
    {
        CBUser GetCBUser(string userName, string passWord);
    }
}
