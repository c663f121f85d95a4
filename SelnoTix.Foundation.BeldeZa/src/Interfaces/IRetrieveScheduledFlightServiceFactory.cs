/*
 * Factory handing out scheduled flight retrieval services, which callers dispose.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRetrieveScheduledFlightServiceFactory {
        IRetrieveScheduledFlightService GetRetrieveScheduledFlightService();
    }
}
