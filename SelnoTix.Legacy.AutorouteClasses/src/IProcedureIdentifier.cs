// Missing from 007 (SelnoTix.NavigationDatabase.Interfaces), whose only implementer is
// AutorouteProcedureIdentifier here: declared beside it until 007 holds it.
namespace SelnoTix.NavigationDatabase.Interfaces
{
    public interface IProcedureIdentifier
    {
        string AirportIdentifier { get; set; }
        string ProcedureIdentifier { get; set; }
        string EnroutePointIdentifier { get; set; }
    }
}
