/*
 * Represents the point an autoroute departs from, built either directly from an IPoint or from a
 * SidStarWrapper whose EnroutePoint then becomes that point. Position turns the point's
 * coordinates into a new clsPosition on every read, and returns null when there is nothing to
 * convert.
 */
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class AutorouteDeparturePoint
    {
        #region Public properties
        public IPoint Point
        {
            get => pPoint;
            private set => pPoint = value;
        }

        public SidStarWrapper SID
        {
            get => pSID;
            // Assigning a non-null wrapper also replaces Point with its EnroutePoint; assigning
            // null leaves Point as it was.
            private set
            {
                pSID = value;
                if (pSID != null)
                {
                    Point = pSID.EnroutePoint;
                }
            }
        }
        public clsPosition Position
        {
            get
            {
                // Both the point and its Position are checked, so a point without coordinates
                // yields null instead of a clsPosition.
                if (Point == null || Point.Position == null)
                {
                    return null;
                }
                return new clsPosition(Point.Position.Latitude, Point.Position.Longitude);
            }
        }
        #endregion
        #region Private properties
        private SidStarWrapper pSID;
        private IPoint pPoint;
        #endregion
        #region Initialization
        public AutorouteDeparturePoint(IPoint Point)
        {
            this.Point = Point;
        }

        public AutorouteDeparturePoint(SidStarWrapper SID)
        {
            this.SID = SID;
        }
        #endregion
    }
}
