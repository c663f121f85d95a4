using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using NavLookup;
using NavLookup.Converter;
using System.Collections.Generic;

namespace NavLookup
{
    /// <summary>
    /// Keeps two parallel lists of the same route, one per interface, kept in step by AddPoint.
    /// </summary>
    public class Path : SelnoTix.Domain.ASInterfaces.EntityInterfaces.IPath, SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath
    {
        private List<RoutePoint> _points;
        private List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint> m_Points;

        List<RoutePoint> SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath.Points { get { return _points; } }

        public double Length { get; set; }

        public string RunwayIdentifier => "";

        public double RunwayLat => 0;

        public double RunwayLon => 0;

        public List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint> Points
        {
            get { return m_Points; }
            // Setting replaces m_Points with the given list, then adds each item converted back to
            // the same list through AddPoint, so it also grows _points.
            set
            {
                m_Points = value;
                if (value != null)
                    foreach (var item in value)
                    {
                        AddPoint(NavLookupConverter.ConvertATCRoutePoint(item));
                    }
            }
        }

        /// <summary>
        /// The Points setter runs before _points is created; this works only because the new list
        /// it gets is empty.
        /// </summary>
        public Path() : base()
        {
            Points = new List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint>();
            _points = new List<RoutePoint>();
            Length = 0;
        }

        /// <summary>
        /// Appends to both lists so their counts stay equal.
        /// </summary>
        public void AddPoint(RoutePoint atcRoutePoint)
        {
            _points.Add(atcRoutePoint);
            Points.Add(NavLookupConverter.ConvertATCRoutePoint(atcRoutePoint));
        }
    }
}
