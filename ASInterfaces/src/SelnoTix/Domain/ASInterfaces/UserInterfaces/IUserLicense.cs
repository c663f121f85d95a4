namespace SelnoTix.Domain.ASInterfaces.UserInterfaces
{
    /// <summary>
    /// The licence of a user: the modules the customer code unlocks.
    /// </summary>
    public interface IUserLicense
    {
        ILicensedModules LicensedModules { get; }
    }
}
