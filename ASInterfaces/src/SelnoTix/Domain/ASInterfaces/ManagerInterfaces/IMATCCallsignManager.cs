/*
 * Checks whether a specification's ATC callsigns are empty, and returns a callsign for it given
 * whether the flight is scheduled.
 */
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMATCCallsignManager
    {
        bool IsATCCallsignsEmpty(EntityInterfaces.ATCCallSignSpecification specification);
        string GetATCCallsign(EntityInterfaces.ATCCallSignSpecification specification, bool isScheduledFlight);
    }
}
