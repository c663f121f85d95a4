using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// A route point made in the planning view (a user defined waypoint or a picked navaid).
    /// </summary>
    public class ERoutePoint : IERoutePoint
    {
        public string PointId { get; set; }

        public string Name { get; set; }

        public ASPoint Position { get; set; }
    }
}
