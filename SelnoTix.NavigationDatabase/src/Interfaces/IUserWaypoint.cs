using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>A waypoint of a user's own waypoint file (declared here, below ASInterfaces, so that EUserWaypoint can be one).</summary>
    public interface IUserWaypoint : IPoint
    {
    }
}
