namespace AutorouteClasses
{
    using SelnoTix.Legacy.Navigation;
    using SelnoTix.NavigationDatabase.Interfaces;

    /// <summary>
    /// An AutorouteStartItem is a small wrapper around a Point, used for the Autoroute search
    /// as the starting point of an Autoroute Search.
    /// </summary>
    public class AutorouteStartItem
    {
        /// <summary>
        /// Default constructor may NOT be invoked,
        /// it is hidden to make sure the AutorouteStartItem
        /// always encapsulates a Point.
        /// </summary>
        private AutorouteStartItem() {
        }

        /// <summary>
        /// Creates a new Autoroute Item that encapsulates the
        /// Start Item.
        /// </summary>
        /// <param name="point">The point that the Autoroute Start Item should represent</param>
        public AutorouteStartItem(IPoint point) {
            // A null point is accepted; the getters below return null, "" or 0 for it.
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

                // Only Point is null-checked; a point without a Position throws here.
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
                    // An empty string stands in for a missing point.
                    return "";
                }
                 
                return this.Point.Identifier; 
            }
        }

        /// <summary>
        /// Determines which kind of start item this is.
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
                // Zero is returned when there is no point, the same value as a point whose id is
                // 0.
                return 0;
            }
        }

        /// <summary>
        /// FIR of the underlying Point
        /// </summary>
        public string FIR
        {
            get
            {
                if (this.Point == null)
                {
                    // An empty FIR means no underlying point.
                    return "";
                }

                return this.Point.FIR;
            }
        }

        /// <summary>
        /// Name of the underlying Point
        /// </summary>
        public string Name
        {
            get
            {
                if (this.Point == null)
                {
                    // An empty name means no underlying point.
                    return "";
                }

                return this.Point.Name;
            }
        }
    }
}
