namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// A SID or STAR path in the domain model (NavLookup.Path).
    /// </summary>
    public interface IPath
    {
    }
}
