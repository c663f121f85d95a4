namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>The role of an ETOPS circle: entry, exit, alternate (from the certification) or custom.</summary>
    public enum TypeOfETOPSCircle
    {
        EntryETOPSCircle,
        ExitETOPSCircle,
        AltETOPSCircle,
        CustomCircle
    }

    public interface IEETOPSCircle
    {
        TypeOfETOPSCircle TypeOfCircle { get; }
        bool ShowOnCB { get; }
        SelnoTix.Utility.ASUnits.Length.ASLength FlightDistance { get; }
        System.TimeSpan FlightTime { get; }
    }
}
