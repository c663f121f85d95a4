/*
 * Exposes a main-log waypoint's Temperature, typed as a string rather than a number.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMainlogWaypoint
    {
        string Temperature { get; }
    }
}
