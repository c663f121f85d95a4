using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Entity.AdditionalProcedureDistance
{
    /// <summary>
    /// The extra distance the account flies on a procedure of an airport, from its runway to its
    /// en-route point.
    /// </summary>
    public class EAdditionalProcedureDistance : IAdditionalProcedureDistance
    {
        public string AirportIdentifier { get; set; }
        public string ProcedureIdentifier { get; set; }
        public string RunwayIdentifier { get; set; }
        public IRunway Runway { get; set; }
        public string PointIdentifier { get; set; }
        public double Distance { get; set; }
    }
}
