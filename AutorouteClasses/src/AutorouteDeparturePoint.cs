namespace AutorouteClasses
{
    using SelnoTix.Legacy.Navigation;
    using SelnoTix.NavigationDatabase;
    using Route = SelnoTix.NavigationDatabase.Route;
    using SelnoTix.NavigationDatabase.Interfaces;

    /// <summary>
    /// The Autoroute Departure Point class represents the departure locations considered for an Autoroute Search.
    /// </summary>
    public class AutorouteDeparturePoint
    {
        /// <summary>
        /// Backing field for SID; its setter also copies the procedure's enroute point into Point.
        /// </summary>
        private Route.SidStarWrapper pSID;
        /// <summary>
        /// Autoroute Departure Points are always created around an Enroute Point.
        /// </summary>
        /// <param name="Point"></param>
        public AutorouteDeparturePoint(IPoint Point)
        {
            this.Point = Point;
        }

        /// <summary>
        /// Constructor is for creating Autoroute Departure Points based on SIDs.
        /// A single SID creates one Autoroute Departure Point only.
        /// </summary>
        /// <param name="SID"></param>
        public AutorouteDeparturePoint(Route.SidStarWrapper SID)
        {
            // Goes through the private setter so Point is taken from the SID's enroute point; a
            // null SID leaves Point null.
            this.SID = SID;
        }

        /// <summary>
        /// The Airport Terminal's Point.
        /// </summary>
        public IPoint Point { get; set; }

        /// <summary>
        /// The SIDStar that this item was created from.
        /// </summary>
        public Route.SidStarWrapper SID { 
            get => pSID; 
            private set { 
                pSID = value;
                // A null SID keeps whatever Point already holds instead of clearing it.
                if (pSID != null) { 
                    this.Point = pSID.EnroutePoint;
                }
            }
                
        }

        /// <summary>
        /// Position on Earth.
        /// </summary>
        public clsPosition Position
        {
            get
            {
                // Either a missing point or a point without a position yields null rather than an
                // exception.
                if (this.Point == null || this.Point.Position == null)
                {
                    return null;
                }

                // A new clsPosition is built on each read, so changing the returned object does
                // not move the point.
                return new clsPosition(this.Point.Position.Latitude, this.Point.Position.Longitude);
            }
        }
    }
}
