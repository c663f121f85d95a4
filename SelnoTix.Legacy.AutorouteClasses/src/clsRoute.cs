/*
 * Represents a route as two ordered segment lists, RouteStart and RouteSegments, plus departure
 * and destination airports and descriptive fields. RouteDistance is the sum of the segments' Dist
 * values: CalculateDistance rebuilds it, AddSegment adds to it, and the full constructor and Clone
 * take it as given. Clone copies the lists but shares the segment objects. ToString lists the
 * airport id followed by each segment's end identifier.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Legacy.NavItems;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class clsRoute : IDisposable, SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces.IAutoFastroutingWrapperRoute
    {
        #region Public properties
        public List<clsAutoRouteSegment> RouteSegments
        {
            get => pRouteSegments;
            private set => pRouteSegments = value;
        }

        public List<clsAutoRouteSegment> RouteStart
        {
            get => pRouteStart;
            private set => pRouteStart = value;
        }

        public clsAPT Adep
        {
            get;
            private set;
        }

        public clsAPT Dest
        {
            get;
            private set;
        }

        public string Deppoint
        {
            get;
            private set;
        }

        public clsPosition EndPosition
        {
            get;
            private set;
        }

        public double RouteDistance
        {
            get;
            set;
        }

        public bool Complete
        {
            get;
            set;
        }

        public bool IsArrivalRoute
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public string Via
        {
            get;
            set;
        }

        public string ErrorString
        {
            get;
            set;
        }
        #endregion
        #region Private properties
        /// <summary>
        /// Both lists start empty so that a route made with the parameterless constructor can be
        /// summed and extended. After Dispose nulls them, CalculateDistance, AddSegment,
        /// GetLastSegment, Clone and ToString throw.
        /// </summary>
        private List<clsAutoRouteSegment> pRouteSegments = new List<clsAutoRouteSegment>();
        private List<clsAutoRouteSegment> pRouteStart = new List<clsAutoRouteSegment>();
        #endregion
        #region Initialization
        public clsRoute()
        {
        }

        /// <summary>
        /// RouteStart is stored as passed, so later changes to the caller's list show up here.
        /// EndPosition is set only when Dest is non-null.
        /// </summary>
        public clsRoute(clsAPT Adep, List<clsAutoRouteSegment> RouteStart, clsAPT Dest)
        {
            this.Adep = Adep;
            this.RouteStart = RouteStart;
            this.Dest = Dest;

            if (Dest != null)
            {
                EndPosition = Dest.Position;
            }
        }

        /// <summary>
        /// RouteStart stays the empty default, and RouteDistance becomes the total of the given
        /// segments; a null list makes CalculateDistance throw.
        /// </summary>
        public clsRoute(List<clsAutoRouteSegment> RouteSegments)
        {
            this.RouteSegments = RouteSegments;
            CalculateDistance();
        }

        /// <summary>
        /// RouteDistance is taken as given rather than recomputed, so it can differ from the sum of
        /// the segments; Clone relies on this to carry over the original total.
        /// </summary>
        public clsRoute(clsAPT Adep, string Deppoint, List<clsAutoRouteSegment> RouteSegments, clsAPT Dest, double RouteDistance, List<clsAutoRouteSegment> RouteStart, bool IsArrivalRoute, string Via) : this(Adep, RouteStart, Dest)
        {
            this.RouteSegments = RouteSegments;
            this.RouteDistance = RouteDistance;
            this.Deppoint = Deppoint;
            this.IsArrivalRoute = IsArrivalRoute;
            this.Via = Via;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Starts from zero and adds Dist over RouteStart, then over RouteSegments. For example,
        /// start segments of 12 and 8 with segments of 100 and 50 give 170.
        /// </summary>
        public void CalculateDistance()
        {
            RouteDistance = 0;
            int i;

            for (i = 0; i <= RouteStart.Count - 1; i++)
            {
                var tmpCASeg = RouteStart[i];
                RouteDistance += tmpCASeg.Dist;
            }

            for (i = 0; i <= RouteSegments.Count - 1; i++)
            {
                var tmpCASeg = RouteSegments[i];
                RouteDistance += tmpCASeg.Dist;
            }
        }

        /// <summary>
        /// A segment whose two ends share an identifier, with null treated as empty, is dropped and
        /// neither the list nor the total changes. Otherwise RouteDistance grows by that segment's
        /// Dist without a full recompute.
        /// </summary>
        public void AddSegment(clsAutoRouteSegment Segment)
        {
            if (!AreEqual(Segment.FromPoint, Segment.ToPoint))
            {
                RouteSegments.Add(Segment);
                RouteDistance += Segment.Dist;
            }
        }

        /// <summary>
        /// Compares identifiers only, using ordinal string equality, with null and empty counted as
        /// equal; both points must be non-null.
        /// </summary>
        private bool AreEqual(IPoint fromPoint, IPoint toPoint)
        {
            return ((fromPoint.Identifier ?? "") == (toPoint.Identifier ?? ""));
        }

        /// <summary>
        /// Looks only at RouteSegments, not RouteStart, and returns null when that list is empty.
        /// </summary>
        public clsAutoRouteSegment GetLastSegment()
        {
            if (RouteSegments.Count > 0)
            {
                return RouteSegments[RouteSegments.Count - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// GetRange makes new lists holding the same segment objects. Adding or removing segments
        /// in the clone leaves this route alone, but changing a segment affects both routes.
        /// </summary>
        public clsRoute Clone()
        {
            var RouteSegments = new List<clsAutoRouteSegment>();
            var RouteStart = new List<clsAutoRouteSegment>();

            if (this.RouteSegments.Count > 0)
            {
                RouteSegments = this.RouteSegments.GetRange(0, this.RouteSegments.Count);
            }
            if (this.RouteStart.Count > 0)
            {
                RouteStart = this.RouteStart.GetRange(0, this.RouteStart.Count);
            }
            return new clsRoute(Adep, Deppoint, RouteSegments, Dest, RouteDistance, RouteStart, IsArrivalRoute, Via);
        }

        /// <summary>
        /// Each part is wrapped in its own try so that a missing id or point drops only that entry
        /// instead of failing the whole string.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            if (Adep != null)
            {
                try
                {
                    sb.AppendFormat("{0}, ", Adep.Id);
                }
                catch
                {
                }
            }

            foreach (var routeSegment in RouteStart)
            {
                if (routeSegment != null)
                {
                    try
                    {
                        sb.AppendFormat("{0}, ", routeSegment.ToPoint.Identifier);
                    }
                    catch
                    {
                    }
                }
            }

            foreach (var routeSegment in RouteSegments)
            {
                if (routeSegment != null)
                {
                    try
                    {
                        sb.AppendFormat("{0}, ", routeSegment.ToPoint.Identifier);
                    }
                    catch
                    {
                    }
                }
            }

            // Removes the trailing ", ", so "AAAA, ABC, XYZ, " becomes "AAAA, ABC, XYZ"; an empty
            // builder is left as it is.
            if (sb.Length >= 2)
            {
                sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Releases only the list references; the segments themselves are not disposed.
        /// </summary>
        public void Dispose()
        {
            RouteSegments = null;
            RouteStart = null;
        }
        #endregion
    }
}
