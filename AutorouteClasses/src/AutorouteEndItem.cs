namespace AutorouteClasses
{
    using SelnoTix.Legacy.Navigation;
    using SelnoTix.NavigationDatabase.Interfaces;

    /// <summary>
    /// An AutorouteEndItem is a small wrapper around a Point, used for the Autoroute search,
    /// mainly to provide a seperation in the code between regular Points and IPoints used as
    /// Destination points for an Autoroute Search.
    /// </summary>
    public class AutorouteEndItem
    {
        /// <summary>
        /// Default constructor may NOT be invoked,
        /// it is hidden to make sure the AutorouteEndItem
        /// always encapsulates a Point.
        /// </summary>
        private AutorouteEndItem() {
        }

        /// <summary>
        /// Creates a new Autoroute Item that encapsulates the
        /// Destination Item.
        /// </summary>
        /// <param name="point">The point that the Autoroute Destination Item should represent</param>
        public AutorouteEndItem(IPoint point) {
            // A null point is accepted here; the getters below fall back to null, "" or 0 for it.
            this.Point = point;
        }

        /// <summary>
        /// The underlying Point that this class encapsulates.
        /// </summary>
        public IPoint Point { get; set; }

        /// <summary>
        /// Position on the Planet
        /// </summary>
        public clsPosition Position { 
            get {
                if (this.Point == null)
                {
                    return null;
                }

                // Only Point is null-checked, so a point whose Position is null throws here.
                return new clsPosition(this.Point.Position.Latitude, this.Point.Position.Longitude);
            } 
        }

        /// <summary>
        /// Port, AN or Other identifier
        /// </summary>
        public string Identifier {
            get {
                if (this.Point == null)
                {
                    // An empty string stands in for a missing point so callers can compare
                    // identifiers without a null check.
                    return "";
                }
                 
                return this.Point.Identifier; 
            }
        }

        /// <summary>
        /// Determines which kind of end item this is.
        /// </summary>
        public AutorouteItemType Type { get; set; }

        /// <summary>
        /// Id 
        /// </summary>
        public int PointId
        {
            get
            {
                if (this.Point != null)
                {
                    return this.Point.PointId;
                }
                // Zero is returned when there is no point, so 0 cannot be told apart from a point
                // whose id is 0.
                return 0;
            }
        }
    }
}
