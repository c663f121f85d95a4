/*
 * Factory handing out weather data services, which callers dispose.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IWXDataServiceFactory {        
        IWXDataService GetWXDataService();       
    }
}
