/*
 * Creates one TelemetryService from the key at construction and hands that same instance back from
 * every GetTelemetryService call.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.Services;

namespace SelnoTix.Foundation.BeldeZa.WebServiceFactory
{
    public class TelemetryServiceFactory : ITelemetryServiceFactory
    {
        private readonly TelemetryService telemetryService;

        public TelemetryServiceFactory(string key)
        {
            telemetryService = new TelemetryService(key);
        }

        public ITelemetryService GetTelemetryService()
        {
            return telemetryService;
        }
    }
}
