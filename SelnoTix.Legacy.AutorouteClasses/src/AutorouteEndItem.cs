/*
 * Wraps the IPoint an autoroute ends at, exposing its position and identifier, plus a freely
 * settable AutorouteItemType.
 */
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class AutorouteEndItem
    {
        #region Public properties
        public IPoint Point
        {
            get => pPoint;
            private set => pPoint = value;
        }

        public clsPosition Position
        {
            get
            {
                // Each read builds a new clsPosition from the point's latitude and longitude, so
                // callers never share one instance; only Point itself is checked for null here.
                if (Point == null)
                {
                    return null;
                }

                return new clsPosition(Point.Position.Latitude, Point.Position.Longitude);
            }
        }

        public string Identifier
        {
            get
            {
                // With no point the identifier is an empty string, never null.
                if (Point == null)
                {
                    return string.Empty;
                }

                return Point.Identifier;
            }
        }

        public AutorouteItemType Type
        {
            get;
            set;
        }
        #endregion
        #region Private properties
        private IPoint pPoint;
        #endregion
        #region Initialization
        /// <summary>
        /// Being private, this constructor cannot be used from outside, so callers must pass a
        /// point, although that point may still be null.
        /// </summary>
        private AutorouteEndItem()
        {
        }

        public AutorouteEndItem(IPoint point)
        {
            Point = point;
        }
        #endregion
    }
}
