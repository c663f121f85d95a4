using SelnoTix.NavigationDatabase.Interfaces;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in 007;
// they build once this project may reference 007.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure
{
    public partial interface IAdditionalProcedureDistance
    {
        IRunway Runway { get; }
    }
}
