using System.Collections.Generic;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity.FlightATCCallsign;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.ATCCallsign
{
    /// <summary>
    /// Consumers poll the change flag rather than receive events.
    /// </summary>
    public interface IMATCCallsignAdapter
    {
        /// <summary>
        /// Notify to user interface if there is changes on ATC Callsigns
        /// </summary>
        bool IsATCCallsignDataChanged { get; }

        /// <summary>
        /// Returns set of callsigns found in the storage.
        /// </summary>
        IEnumerable<EATCCallsign> GetATCCallsigns();


    }//class     
}//ns
