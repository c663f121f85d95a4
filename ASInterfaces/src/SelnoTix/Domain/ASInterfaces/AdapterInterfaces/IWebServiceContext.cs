/*
 * Declares no members, so it only marks a type for references.
 */
namespace SelnoTix.Domain.ASInterfaces.AdapterInterfaces
{
    public interface IWebServiceContext
    {
    }
}
