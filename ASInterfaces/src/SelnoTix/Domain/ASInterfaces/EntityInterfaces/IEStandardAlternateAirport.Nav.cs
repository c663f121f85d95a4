using SelnoTix.NavigationDatabase.Interfaces;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEStandardAlternateAirport
    {
        IAirport AlternateAirport { get; }
    }
}
