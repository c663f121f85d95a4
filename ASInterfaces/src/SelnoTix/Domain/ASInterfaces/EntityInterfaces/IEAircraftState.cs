namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// An aircraft as loaded for one flight.
    /// </summary>
    public interface IEAircraftState
    {
        IEAircraft Aircraft { get; }
        IEStructure Structure { get; }
    }
}
