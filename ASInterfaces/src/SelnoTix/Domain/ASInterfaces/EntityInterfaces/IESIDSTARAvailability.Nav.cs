using SelnoTix.NavigationDatabase.Interfaces;
using System;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IESIDSTARAvailability
    {
        IAirport Airport { get; }
        IAirport FromToAirport { get; }
    }
}
