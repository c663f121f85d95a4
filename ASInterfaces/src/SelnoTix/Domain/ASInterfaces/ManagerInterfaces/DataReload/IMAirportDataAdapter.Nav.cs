using SelnoTix.NavigationDatabase.Interfaces;
using System.Collections.Generic;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload
{
    public partial interface IMAirportDataAdapter
    {
        IAirport GetAirportByICAO(string icao);
        IAirport GetAirportByExactName(string name);
        IAirport GetAirportByIATA(string iata);
        List<IAirport> GetAirportByNameSearch(string name);
        ICollection<IAirport> GetAllAirports();
    }
}
