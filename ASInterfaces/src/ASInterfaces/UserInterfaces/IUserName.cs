namespace ASInterfaces.UserInterfaces
{
    /// <summary>
    /// A user name made of the account prefix and the name part.
    /// </summary>
    public interface IUserName
    {
        string UserName { get; }
        string AccountPrefix { get; set; }
        string NamePart { get; set; }
        bool IsValid { get; }
    }
}
