// Missing from SelnoTix.NavigationDatabase (SelnoTix.NavigationDatabase.Interfaces), whose only implementer is
// AutorouteProcedureIdentifier here: declared beside it until SelnoTix.NavigationDatabase holds it.
namespace SelnoTix.NavigationDatabase.Interfaces
{
    public interface IProcedureIdentifier
    {
        string AirportIdentifier { get; set; }
        string ProcedureIdentifier { get; set; }
        string EnroutePointIdentifier { get; set; }
    }
}
