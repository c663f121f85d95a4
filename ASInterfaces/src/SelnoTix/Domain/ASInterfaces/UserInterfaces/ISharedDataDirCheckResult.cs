namespace SelnoTix.Domain.ASInterfaces.UserInterfaces
{
    /// <summary>
    /// The outcome of checking that an account's shared data directory can be used.
    /// </summary>
    public interface ISharedDataDirCheckResult
    {
        bool SharedDataDirCheckSucceeded { get; }
        string ErrorMessage { get; }
    }
}
