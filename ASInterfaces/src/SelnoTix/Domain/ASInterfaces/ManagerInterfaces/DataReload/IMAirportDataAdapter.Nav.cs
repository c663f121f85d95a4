using SelnoTix.NavigationDatabase.Interfaces;
using System.Collections.Generic;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in 007;
// they build once this project may reference 007.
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
