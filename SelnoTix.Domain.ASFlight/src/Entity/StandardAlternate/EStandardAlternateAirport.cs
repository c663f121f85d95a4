using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Entity.StandardAlternate
{
    /// <summary>A standard alternate airport offered for the flight.</summary>
    public class EStandardAlternateAirport : IEStandardAlternateAirport
    {
        public IAirport AlternateAirport { get; set; }
    }
}
