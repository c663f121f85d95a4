namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEETOPSCircle
    {
        bool ShowOnCB { get; }
        SelnoTix.Utility.ASUnits.Length.ASLength FlightDistance { get; }
        System.TimeSpan FlightTime { get; }
    }
}
