using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using SelnoTix.NavigationDatabase.Interfaces;
using System.Collections.Generic;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace ASInterfaces.ManagerInterfaces
{
    public partial interface IMAdditionalProcedureDistancesManager
    {
        IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistances(IAirport airport, string procedureIdentifier, IRunway runway, string pointIdentifier);
        IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistancesForAirport(IAirport airport);
    }
}
