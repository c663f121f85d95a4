/*
 * Wraps a FlightStage and offers a typed Equals alongside the inherited object.Equals.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightStage
    {
        FlightStage Stage { get; }
        bool Equals(IEFlightStage other);
    }
}
