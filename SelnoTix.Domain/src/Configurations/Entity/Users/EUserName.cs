using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Users
{
    /// <summary>
    /// A user name: the 3-letter account prefix followed by the name part, e.g. "ABC" + "SMITH".
    /// </summary>
    public class EUserName : IUserName
    {
        public EUserName() : this("")
        {
        }

        /// <summary>The first three characters are the account prefix.</summary>
        public EUserName(string userName)
        {
            userName = userName ?? "";
            AccountPrefix = userName.Length > 3 ? userName.Substring(0, 3) : userName;
            NamePart = userName.Length > 3 ? userName.Substring(3) : "";
        }

        public EUserName(string accountPrefix, string namePart)
        {
            AccountPrefix = accountPrefix;
            NamePart = namePart;
        }

        public string AccountPrefix { get; set; }
        public string NamePart { get; set; }
        public string UserName => (AccountPrefix ?? "") + (NamePart ?? "");
        public bool IsValid => (AccountPrefix ?? "").Length == 3 && !string.IsNullOrEmpty(NamePart);

        public override string ToString() => UserName;
    }
}
