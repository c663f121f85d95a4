using SelnoTix.Domain.ASInterfaces.UserInterfaces;

namespace ASInterfaces.UserInterfaces
{
    /// <summary>
    /// A user of the product: user name, password and the account the user currently works in.
    /// </summary>
    public interface IUser
    {
        long Id { get; }
        IUserName UserName { get; }
        string UserNameString { get; }
        IUserLicense UserLicense { get; }
        string Password { get; }
        string EncodedPassword { get; }
        IAccount CurrentAccount { get; set; }
        bool IsValid { get; }
    }
}
