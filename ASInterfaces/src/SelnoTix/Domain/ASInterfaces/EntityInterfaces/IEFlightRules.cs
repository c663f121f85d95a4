/*
 * Holds a settable speed and flight level for a set of flight rules, and formats an ATC route
 * string.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightRules
    {
        string ShortName { get; }
        int Speed { get; set; }
        int Flightlevel { get; set; }
        string FormatATCRoute(string atcRoute);
    }
}
