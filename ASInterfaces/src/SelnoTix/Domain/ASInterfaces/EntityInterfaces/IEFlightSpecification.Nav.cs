using ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using System;
using System.Collections.Generic;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEFlightSpecification
    {
        IAirport DepartureAirport { get; }
        IAirport DestinationAirport { get; }
        IAirport ALT1 { get; }
        IAirport ALT2 { get; }
        IAirport DALT { get; }
        IAirport GetAlt2RouteDepartureAirport();
    }
}
