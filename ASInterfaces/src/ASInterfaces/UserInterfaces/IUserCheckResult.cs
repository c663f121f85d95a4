/*
 * Reports whether a user check passed, together with an error message, and provides one immutable
 * implementation.
 */
namespace ASInterfaces.UserInterfaces
{
    /// <summary>
    /// The outcome of checking a user and password.
    /// </summary>
    public interface IUserCheckResult
    {
        bool UserCheckSucceeded { get; }
        string ErrorMessage { get; }
    }

    public class UserValidity : IUserCheckResult
    {
        /// <summary>
        /// Stores both arguments unchecked, so a null message stays null; the get-only properties
        /// fix the result once it is constructed.
        /// </summary>
        public UserValidity(bool userCheckSucceeded, string errorMessage)
        {
            UserCheckSucceeded = userCheckSucceeded;
            ErrorMessage = errorMessage;
        }

        public bool UserCheckSucceeded { get; }

        public string ErrorMessage { get; }
    }
}
