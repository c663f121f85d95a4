using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.OceanicTrackParser.Entities
{
    /// <summary>
    /// A PACOTS track as FastRouting keeps it (DataLists.PACOTSList): its identifier, the track route
    /// and the additional connecting routes given after it.
    /// </summary>
    public class PacotsTrack
    {
        public TrackIdentifier Identifier { get; set; }
        public TrackRoute Route { get; set; }
        public PostRouteInfo PostRouteInfo { get; set; }
    }

    public class TrackIdentifier
    {
        public string Name { get; set; }
    }

    public class TrackRoute
    {
        public List<TrackRouteItem> RouteItems { get; set; } = new List<TrackRouteItem>();
    }

    public class TrackRouteItem
    {
        public string Identifier { get; set; }
        public clsPosition Position { get; set; }
        public IPoint Point { get; set; }
    }

    public class PostRouteInfo
    {
        public List<TrackRoute> Routes { get; set; } = new List<TrackRoute>();
    }
}
