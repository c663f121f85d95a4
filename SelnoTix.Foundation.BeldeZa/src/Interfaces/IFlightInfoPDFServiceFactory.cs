/*
 * Factory contract that supplies an IFlightInfoPDFService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IFlightInfoPDFServiceFactory
    {
        IFlightInfoPDFService GetFlightInfoPDFService();
    }
}
