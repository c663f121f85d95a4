using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.Airport
{
    /// <summary>
    /// Provides connectionstring based key, which permits to  identify users with different nav-dbs.
    /// </summary>
    public class UserNavDataKeyGenerator
    {
        /// <summary>
        /// Builds a key of the form "account-user-connectionString", e.g. "Acc-jdoe-Data Source=x".
        /// The user and its current account must not be null.
        /// </summary>
        public static string GetCombinedUserConnectionKey(IUser user, string connectionString)
        {
            var userId = user.CurrentAccount.Name + "-" + user.UserNameString;
            return userId + "-" + connectionString;
        }
    }
}
