/*
 * Holds a route as two parallel lists: RoutePoint items behind the explicit resolver IPath.Points,
 * and IATCRoutePoint items behind the public Points. NavLookupConverter turns each point into the
 * other form. AddPoint appends to both lists, which keeps them aligned as long as points enter
 * only through it or through the Points setter.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.AtcRouteResolver.Contract;
using SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup;
using NavLookup;
using NavLookup.Converter;
using System.Collections.Generic;

namespace NavLookup
{
    public class Path : SelnoTix.Domain.ASInterfaces.EntityInterfaces.IPath, SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath
    {
        private List<RoutePoint> _points;
        private List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint> m_Points;

        List<RoutePoint> SelnoTix.Utility.AtcRouteResolver.Contract.NavLookup.IPath.Points { get { return _points; } }

        public double Length { get; set; }

        /// <summary>
        /// The runway members are fixed: an empty identifier and zero coordinates.
        /// </summary>
        public string RunwayIdentifier => "";

        public double RunwayLat => 0;

        public double RunwayLon => 0;

        public List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint> Points
        {
            get { return m_Points; }
            // Setting starts both lists afresh, then adds each item of the given list converted
            // through AddPoint, so both lists hold the same route.
            set
            {
                // The given list object is never kept. A null value leaves Points null while
                // _points is empty, so AddPoint, which calls Points.Add, needs Points to be
                // non-null.
                m_Points = value == null ? null : new List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint>();
                _points = new List<RoutePoint>();
                if (value != null)
                    foreach (var item in value)
                    {
                        AddPoint(NavLookupConverter.ConvertATCRoutePoint(item));
                    }
            }
        }

        /// <summary>
        /// The Points setter creates both lists; _points is then created afresh here.
        /// </summary>
        public Path() : base()
        {
            Points = new List<SelnoTix.Domain.ASInterfaces.NavLookup.IATCRoutePoint>();
            _points = new List<RoutePoint>();
            Length = 0;
        }

        /// <summary>
        /// Appends the point to _points as given, and its converted IATCRoutePoint form to Points.
        /// </summary>
        public void AddPoint(RoutePoint atcRoutePoint)
        {
            _points.Add(atcRoutePoint);
            Points.Add(NavLookupConverter.ConvertATCRoutePoint(atcRoutePoint));
        }
    }
}
