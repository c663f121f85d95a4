/*
 * Factory handing out telemetry services; they are not disposable.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface ITelemetryServiceFactory {
        ITelemetryService GetTelemetryService();
    }
}
