/*
 * Factory handing out runway retrieval services; they are not disposable.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayRetrievalServiceFactory {
        IRunwayRetrievalService GetRunwayRetrievalService();
    }
}
