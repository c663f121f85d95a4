/*
 * Factory contract that supplies an IGenerateRouteService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IGenerateRouteServiceFactory
    {
        IGenerateRouteService GetGenerateRouteService();
    }
}
