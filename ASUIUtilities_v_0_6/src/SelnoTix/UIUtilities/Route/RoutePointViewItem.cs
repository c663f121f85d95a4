using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.UIUtilities.Route
{
    /// <summary>
    /// A route point shown in a list: its identifier, name and position as text.
    /// </summary>
    public class RoutePointViewItem : IRoutePointViewItem
    {
        public RoutePointViewItem(IERoutePoint routePoint)
        {
            RoutePoint = routePoint;
        }

        public IERoutePoint RoutePoint { get; }

        public string Waypoint => RoutePoint?.PointId ?? string.Empty;

        public string Name => RoutePoint?.Name ?? string.Empty;

        public string CoordinateString => RoutePoint?.Position?.SpherePos2D?.ToGradString() ?? string.Empty;

        public override string ToString() => string.IsNullOrEmpty(Name) || Name == Waypoint ? Waypoint : $"{Waypoint} ({Name})";
    }

    /// <summary>
    /// A list entry that stands for no route point but for an action (its text says which).
    /// </summary>
    public class DummyRoutePointViewItem : IRoutePointViewItem
    {
        public DummyRoutePointViewItem(string text)
        {
            Name = text;
        }

        public string Waypoint => string.Empty;

        public string Name { get; }

        public string CoordinateString => string.Empty;

        public override string ToString() => Name;
    }
}
