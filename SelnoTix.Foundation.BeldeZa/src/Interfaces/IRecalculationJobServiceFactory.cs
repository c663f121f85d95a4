/*
 * Factory handing out recalculation job service instances, which callers dispose.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRecalculationJobServiceFactory {
        IRecalculationJobService GetRecalculationJobService();
    }
}
