/*
 * Declares an empty interface for organized track connecting route definitions.
 */
namespace SelnoTix.Domain.ASInterfaces.Entity_Interfaces
{
    public interface IEOrganizedTrackConnectingRouteDefinition
    {
    }
}
