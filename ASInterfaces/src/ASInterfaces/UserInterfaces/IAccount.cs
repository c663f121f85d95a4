using SelnoTix.Utility.ASIoUtility;

namespace ASInterfaces.UserInterfaces
{
    /// <summary>
    /// A customer account: id, 3-letter ICAO id, name and its data directory.
    /// </summary>
    public interface IAccount
    {
        long AccountId { get; }
        string ICAO_ID { get; }
        string Name { get; }
        ASDirectory Path { get; }
        bool IsValid { get; }
        bool IsActiveAutoUploadAccount { get; set; }
        bool IsFSPAccount { get; }
        bool EnableAlternateFilingAccount { get; }
        IAccount AlternateFilingAccount { get; }
    }
}
