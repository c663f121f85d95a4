/*
 * Factory contract that supplies an IAirportInformationDataService for airport lookups.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IAirportInformationDataServiceFactory
    {
        IAirportInformationDataService GetAirportInformationDataService();
    }
}
