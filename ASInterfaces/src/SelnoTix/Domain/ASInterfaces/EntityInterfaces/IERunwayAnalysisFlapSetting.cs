/*
 * Tells which flight phase a flap setting applies to.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IERunwayAnalysisFlapSetting
    {
        RunwayAnalysisFlightPhase FlightPhase { get; }
    }
}
