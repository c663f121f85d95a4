/*
 * Factory contract that supplies an IAirportInformationService to callers needing airport data.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IAirportInformationServiceFactory
    {
        IAirportInformationService GetAirportInformationService();
    }
}
