/*
 * Tags a flight phase with one FlightPhaseCode value.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightPhase
    {
        FlightPhaseCode PhaseCode { get; }
    }
}
