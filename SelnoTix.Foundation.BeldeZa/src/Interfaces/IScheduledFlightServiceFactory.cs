/*
 * Factory handing out scheduled flight upload services, which callers dispose.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IScheduledFlightServiceFactory {
        IScheduledFlightService GetScheduledFlightService();
    }
}
