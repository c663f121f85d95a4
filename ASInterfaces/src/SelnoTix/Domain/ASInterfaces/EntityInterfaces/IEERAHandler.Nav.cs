using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;

// Members typed with the navigation database interfaces (IAirport, IRunway, ...), which are declared in SelnoTix.NavigationDatabase.
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEERAHandler
    {
        IEnumerable<IAirport> GetERAAirports(string searchString);
        IEnumerable<IAirport> GetERAAirports_NoRunwayLengthFilter(string searchString);
        IEnumerable<IAirport> GetUserERAAirports(List<IAirport> airportList);
        IEnumerable<IAirport> GetUserERAAirports_NoRunwayLengthFilter(List<IAirport> airportList);
    }
}
