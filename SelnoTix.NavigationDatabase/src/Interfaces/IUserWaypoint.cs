using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>A waypoint of a user's own waypoint file (declared here, below 064, so that 007's EUserWaypoint can be one).</summary>
    public interface IUserWaypoint : IPoint
    {
    }
}
