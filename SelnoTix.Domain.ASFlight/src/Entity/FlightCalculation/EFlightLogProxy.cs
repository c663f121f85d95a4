using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightCalculation
{
    /// <summary>
    /// A flight log standing in for one that is not (yet) calculated or loaded: the flight's log
    /// with no figures of its own.
    /// </summary>
    public class EFlightLogProxy : EFlightLog
    {
        public EFlightLogProxy(IEFlightSpecification parrent) : base(parrent)
        {
        }
    }
}
