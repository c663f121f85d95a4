/*
 * Gives a type of flight as an enum value plus a short description.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEATCTypeOfFlight
    {
        string ShortDescription { get; }
        IEATCTypeOfFlightEnum Type { get; }
    }
}
