/*
 * Factory handing out chart service instances, which callers must dispose.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IRSChartsServiceFactory
    {
        IRSChartsService GetRSChartsService();
    }
}
