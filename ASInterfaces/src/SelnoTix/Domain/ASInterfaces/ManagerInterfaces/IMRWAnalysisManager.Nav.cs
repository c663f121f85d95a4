using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public partial interface IMRWAnalysisManager
    {
        bool IsAirportAvailable(IAirport airport);
        bool TryGetCurrentConditions(IAirport airport, out IEAirportMetCondition conditions);
    }
}
