using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Currency;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEFuelPrice
    {
        IAirport Airport { get; }
    }
}
