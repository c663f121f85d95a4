namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.Country
{
    /// <summary>A country by its ISO two-letter code.</summary>
    public interface ICountryCode
    {
        string Code { get; }
    }
}
