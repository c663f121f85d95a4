namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// Resolves a location (for example an account's data) into the address its data is stored at.
    /// </summary>
    public interface IMLocator
    {
        IAddress ResolveLocation(ILocation location);
    }
}
