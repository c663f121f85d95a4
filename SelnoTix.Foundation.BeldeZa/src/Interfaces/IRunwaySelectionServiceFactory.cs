/*
 * Factory handing out runway selection services; they are not disposable.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwaySelectionServiceFactory {
        IRunwaySelectionService GetRunwaySelectionService();
    }
}
