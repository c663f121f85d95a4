namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightRules
    {
        string ShortName { get; }
        int Speed { get; }
        int Flightlevel { get; set; }
    }
}
