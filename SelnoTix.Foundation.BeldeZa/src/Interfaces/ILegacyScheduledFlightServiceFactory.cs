/*
 * Factory contract that supplies an ILegacyScheduledFlightService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface ILegacyScheduledFlightServiceFactory
    {
        ILegacyScheduledFlightService GetLegacyScheduledFlightService();
    }
}
