namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEATCTypeOfFlight
    {
        IEATCTypeOfFlightEnum Type { get; }
    }
}
