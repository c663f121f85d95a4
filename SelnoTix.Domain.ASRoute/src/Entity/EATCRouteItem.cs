namespace SelnoTix.Domain.ASRoute.Entity
{
    /// <summary>
    /// One named item (waypoint, airway or procedure) of an ATC route.
    /// </summary>
    public class EATCRouteItem
    {
        public string ItemName { get; set; }
    }
}
