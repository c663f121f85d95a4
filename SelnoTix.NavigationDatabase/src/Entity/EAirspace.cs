/*
 * Models an airspace with an identifier, a name, vertical limits in flight levels, an address and
 * its outline as a SqlGeography. Besides the outline it can hold a shrunken, simplified shape and
 * an enlarged, simplified shape. Both are either passed in by the full constructor or built on
 * demand from the current Shape by the two Initialize methods. Neighbouring airspaces can be
 * listed in AdjacentAirspaces.
 */
namespace SelnoTix.NavigationDatabase.Entity {
    using System.Collections.Generic;
    using Interfaces;
    using Microsoft.SqlServer.Types;

    public class EAirspace : IEAirspace {
        #region Fields

        /// <summary>
        /// Source of ids for the constructor that takes string limits; it starts at 0, and the
        /// explicit-id constructor leaves it untouched.
        /// </summary>
        private static int idCounter = 0;
        private SqlGeography m_Shape;
        private SqlGeography m_SmallerShape;
        private SqlGeography m_BufferedShape;

        // Simplification tolerance = 4630 m = 2.5 NM
        private static double SIMPLIFICATION_TOLERANCE = 4630;

        #endregion


        #region Constructor

        public EAirspace(string identifier, string name, string upperLimit, string lowerLimit, string address, SqlGeography shape) {
            // Post-increment, so the first airspace built this way gets id 0.
            this.Id = idCounter++;

            this.AirspaceIdentifier = identifier;
            this.Name = name;

            this.UpperLimit = ParseFlightLevel(upperLimit);
            this.LowerLimit = ParseFlightLevel(lowerLimit);

            this.Address = address;
            this.Shape = shape;

            this.AdjacentAirspaces = new List<IEAirspace>();
        }

        public EAirspace(int id, string identifier, string name, int upperLimit, int lowerLimit, string address, SqlGeography shape, SqlGeography smallerShape, SqlGeography bufferedShape) {
            this.Id = id;

            this.AirspaceIdentifier = identifier;
            this.Name = name;

            this.UpperLimit = upperLimit;
            this.LowerLimit = lowerLimit;

            this.Address = address;

            this.m_SmallerShape = smallerShape;
            this.m_BufferedShape = bufferedShape;
            this.m_Shape = shape;

            this.AdjacentAirspaces = new List<IEAirspace>();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Turns a limit string into a flight level by dropping its first two characters and
        /// parsing the rest, so "FL245" gives 245. When that fails, "UNLTD" gives 999 and "GND"
        /// gives 0. Anything else, including null, gives -1; for example "5000FT" leaves "00FT",
        /// which does not parse.
        /// </summary>
        protected int ParseFlightLevel(string flightLevel) {
            if (flightLevel != null) {
                int result;
                // A two-character string leaves an empty remainder, which fails to parse and falls
                // through to the keyword check.
                if (flightLevel.Length >= 2 && int.TryParse(flightLevel.Substring(2), out result)) {
                    return result;
                }

                switch (flightLevel) {
                    case "UNLTD":
                        return 999;

                    case "GND":
                        return 0;

                    default:
                        return -1;
                }
            }

            return -1;
        }

        #endregion

        #region IEAirspace impl

        public string AirspaceIdentifier { get; set; }

        /// <summary>The airspace's ICAO identifier (the same as AirspaceIdentifier), e.g. "EKDK"</summary>
        public string Identifier => AirspaceIdentifier;

        /// <summary>The ICAO region of the airspace: the first two letters of its identifier</summary>
        public string RegionCode => AirspaceIdentifier != null && AirspaceIdentifier.Length >= 2 ? AirspaceIdentifier.Substring(0, 2) : string.Empty;

        /// <summary>The kind of airspace, by its code (FIR, UIR, or the restricted area's type)</summary>
        public virtual EAirspaceType Type => new EAirspaceType(string.Empty);

        public int Id { get; set; }
        public string Name { get; set; }

        public int UpperLimit { get; set; }
        public int LowerLimit { get; set; }

        public string Address { get; set; }

        public SqlGeography Shape {
            get { return this.m_Shape; }
            set { this.m_Shape = value; }
        }

        public SqlGeography BufferedShape {
            get { return this.m_BufferedShape; }
            protected set { this.m_BufferedShape = value; }
        }

        public SqlGeography SmallerShape {
            get { return this.m_SmallerShape; }
            protected set { this.m_SmallerShape = value; }
        }

        public List<IEAirspace> AdjacentAirspaces { get; set; }

        public void InitializeSimplifiedAirspace() {
            // A null or invalid outline clears SmallerShape instead of reaching the geometry
            // calls.
            if ((this.m_Shape == null) || (!this.m_Shape.STIsValid()))
            {
                this.m_SmallerShape = null;
                return;
            }

            var tolerance = SIMPLIFICATION_TOLERANCE;

            // A negative buffer of 4630 m pulls the boundary 2.5 NM inward, and Reduce then
            // simplifies that shape with the same tolerance.
            this.m_SmallerShape = this.m_Shape.STBuffer(-1 * tolerance).Reduce(SIMPLIFICATION_TOLERANCE);
        }

        public void InitializeBufferedAirspace() {
            if ((this.m_Shape == null) || (!this.m_Shape.STIsValid())) {
                this.m_BufferedShape = null;
                return;
            }

            var tolerance = SIMPLIFICATION_TOLERANCE;
            // Enlarges the outline by three tolerances (13890 m, or 7.5 NM), then simplifies it
            // with a 4630 m tolerance.
            this.m_BufferedShape = this.m_Shape.STBuffer(3 * tolerance).Reduce(SIMPLIFICATION_TOLERANCE);
        }

        #endregion
    }
}
