/*
 * Exposes the error text from an ATC route resolution.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IATCRouteResolverResult
    {
        string ATCRouteError { get; }
    }
}
