using SelnoTix.NavigationDatabase.Interfaces;
using System.Collections.Generic;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in 007;
// they build once this project may reference 007.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEAdditionalAirportInfo
    {
        IAirport Airport { get; }
    }
}
