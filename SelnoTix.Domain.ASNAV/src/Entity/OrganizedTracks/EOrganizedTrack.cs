/*
 * Plain data types for organised tracks: a track with its definition text, identifier, route
 * points, level definitions and connecting routes. The collection classes are named subclasses of
 * List with no added behaviour. No list property is initialised here, so each one stays null until
 * a parser or caller assigns it.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.Entity_Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.ASNAV.Entity.OrganizedTracks
{
    /// <summary>
    /// An organised track (NAT, PACOTS, AUSOTS): its text, identifier, route, levels and connecting routes
    /// </summary>
    public class EOrganizedTrack
    {
        public string TrackDefinition { get; set; }
        public EOrganizedTrackIdentifier Identifier { get; set; }
        public EOrganizedTrackRoute Route { get; set; }
        /// <summary>
        /// This list is null until it is assigned, because no initialiser creates it.
        /// </summary>
        public List<IEOrganizedTrackLevelDefinition> LevelDefinitions { get; set; }
        public List<IEOrganizedTrackConnectingRouteDefinition> ConnectingRouteDefinitions { get; set; }
    }

    public class EOrganizedTrackCollection : List<EOrganizedTrack>
    {
    }

    public class EOrganizedTrackIdentifier
    {
        public string Name { get; set; }
    }

    public class EOrganizedTrackRoute
    {
        public string Definition { get; set; }
        /// <summary>
        /// The raw route text is kept in Definition next to its parsed points, and nothing here
        /// keeps the two in step.
        /// </summary>
        public EOrganizedTrackRoutePointCollection RoutePointCollection { get; set; }
    }

    public class EOrganizedTrackRoutePoint : IEOrganizedTrackRoutePoint
    {
        public string Name { get; set; }
        public ISphericalCoordinate Position { get; set; }
    }

    public class EOrganizedTrackRoutePointCollection : List<IEOrganizedTrackRoutePoint>
    {
    }

    /// <summary>The flight levels of a track in one direction</summary>
    public class EOrganizedTrackLevelDefinition : IEOrganizedTrackLevelDefinition
    {
        /// <summary>
        /// Levels are plain integers, and no ordering or range is enforced here.
        /// </summary>
        public List<int> Levels { get; set; }
    }

    public class EOrganizedTrackConnectingRouteDefinition : IEOrganizedTrackConnectingRouteDefinition
    {
        public string Definition { get; set; }
    }
}
