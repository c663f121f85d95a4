using SelnoTix.NavigationDatabase.Interfaces;
using System.Collections.Generic;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEAdditionalAirportInfo
    {
        IAirport Airport { get; }
    }
}
