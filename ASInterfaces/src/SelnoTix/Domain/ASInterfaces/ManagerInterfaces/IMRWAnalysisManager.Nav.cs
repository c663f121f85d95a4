using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in 007;
// they build once this project may reference 007.
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public partial interface IMRWAnalysisManager
    {
        bool IsAirportAvailable(IAirport airport);
        bool TryGetCurrentConditions(IAirport airport, out IEAirportMetCondition conditions);
    }
}
