/*
 * Holds one fixed route as an ordered list of points plus its level band, and answers geometric
 * questions about it. BoundingBox is rebuilt from the point positions on every read, and
 * BoundingBoxIntersects uses it to decide whether the route can touch a given area.
 * PointsIntersects tests a leg against each pair of consecutive points. Points without a Position
 * are left out of both the box and the leg tests.
 */
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;

namespace SelnoTix.Legacy.NavItems
{
    /// <summary>
    /// A fixed route (SRS, organised track or connecting route): its points in order and the
    /// flight-level band it may be flown in.
    /// </summary>
    public class clsSRSData
    {
        /// <summary>A point of the route; ID and Position follow Point when it is set, FIR is Point's.</summary>
        public class clsSRSPoint
        {
            /// <summary>
            /// Only the Point setter fills this, so a point built with the ID and Position
            /// constructor has a null FIR.
            /// </summary>
            private IPoint pPoint;

            public string ID { get; set; }
            public clsPosition Position { get; set; }
            public string FIR => pPoint?.FIR;

            public IPoint Point
            {
                get { return pPoint; }
                // Assigning null keeps the previous ID and Position, but FIR becomes null.
                set
                {
                    pPoint = value;
                    if (value != null)
                    {
                        ID = value.Identifier;
                        // Copies the coordinates into a new clsPosition.
                        Position = value.Position == null ? null : new clsPosition(value.Position.Latitude, value.Position.Longitude);
                    }
                }
            }

            public clsSRSPoint()
            {
            }

            public clsSRSPoint(string ID, clsPosition Position)
            {
                this.ID = ID;
                this.Position = Position;
            }
        }

        public int SRSId { get; set; }
        public string Identifier { get; set; }
        public string Type { get; set; } = "";
        public int Number { get; set; }
        public string RADAnnex { get; set; } = "";
        public int FromFl { get; set; }
        public int ToFl { get; set; }
        public bool IsMNPSTrack { get; set; }
        public double Distance { get; set; }
        public double UsedDist { get; set; }
        public List<clsSRSPoint> SRSPoints { get; set; } = new List<clsSRSPoint>();

        public clsSRSPoint FirstPoint()
        {
            return SRSPoints.Count == 0 ? null : SRSPoints[0];
        }

        public clsSRSPoint LastPoint()
        {
            return SRSPoints.Count == 0 ? null : SRSPoints[SRSPoints.Count - 1];
        }

        /// <summary>The box around the route's points.</summary>
        public ASBoundingBox BoundingBox
        {
            get
            {
                var box = new ASBoundingBox();
                foreach (clsSRSPoint point in SRSPoints)
                {
                    if (point.Position != null)
                        box.IncludePoint(new ASSphereCoord2D(point.Position.Latitude, point.Position.Longitude));
                }
                return box;
            }
        }

        /// <summary>True when the route's box and the given box overlap (also across the 180th meridian).</summary>
        public bool BoundingBoxIntersects(ASBoundingBox Box)
        {
            ASBoundingBox own = BoundingBox;
            // Latitude is checked first: the bands must overlap, e.g. 40..50 and 45..60 pass, but
            // 40..50 and 51..60 do not.
            if (SRSPoints.Count == 0 || Box == null || own.Top < Box.Bottom || Box.Top < own.Bottom)
                return false;
            // Two longitude ranges overlap exactly when the left edge of one lies inside the
            // other, so both directions are tested.
            return LongitudeWithin(Box.Left, own) || LongitudeWithin(own.Left, Box);
        }

        private static bool LongitudeWithin(double Longitude, ASBoundingBox Box)
        {
            // Both values are brought into 0..360 so that a box crossing the 180th meridian works.
            // For example, Left 170 and Right -170 give a width of 20, and longitude -175 gives an
            // offset of 15, so it lies inside.
            double width = ((Box.Right - Box.Left) % 360 + 360) % 360;
            double offset = ((Longitude - Box.Left) % 360 + 360) % 360;
            return offset <= width;
        }

        /// <summary>True when the leg crosses one of the route's legs between consecutive points.</summary>
        public bool PointsIntersects(SelnoTix.Line Line)
        {
            for (int i = 1; i < SRSPoints.Count; i++)
            {
                // A leg is skipped when either of its ends has no Position, so it can never report
                // a crossing.
                if (SRSPoints[i - 1].Position != null && SRSPoints[i].Position != null && Line.Intersects(new SelnoTix.Line(SRSPoints[i - 1].Position, SRSPoints[i].Position)))
                    return true;
            }
            return false;
        }

        public string FirstPointId()
        {
            return FirstPoint()?.ID;
        }

        public override string ToString()
        {
            return Identifier;
        }
    }
}
