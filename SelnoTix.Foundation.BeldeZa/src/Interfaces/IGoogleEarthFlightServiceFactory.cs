/*
 * Internal factory that hands out an IGoogleEarthFlightService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    internal interface IGoogleEarthFlightServiceFactory
    {
        IGoogleEarthFlightService GetGoogleEarthFlightService();
    }
}
