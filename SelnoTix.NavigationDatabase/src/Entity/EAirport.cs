/*
 * Wraps an existing point as an airport. Identity, position, FIR/UIR, ICAO, frequency and magnetic
 * variation are read through the wrapped point, while the IATA code, IFR flag, runway length,
 * elevation, type, entry status and runways are kept on the airport itself. Ids come from a static
 * counter shared by all instances, and the explicit-id constructors move that counter past the
 * given id so later automatic ids follow it. Setting Identifier or Name raises PropertyChanged for
 * bound listeners.
 */
namespace SelnoTix.NavigationDatabase.Entity {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using global::NavigationDatabase.Annotations;
    using Interfaces;
    using Utility.ASGeometry.Coordinates;
    using Utility.ASUnits;

    public class EAirport : IPoint, INotifyPropertyChanged, IAirport, Identifiable<string>, IEquatable<IAirport> {
        #region Fields

        /// <summary>
        /// Next id handed out by the constructor without an id argument; it starts at 1.
        /// </summary>
        private static int s_IdCounter = 1;
        /// <summary>
        /// The underlying point; it is readonly, so the same point backs the airport for its whole
        /// lifetime.
        /// </summary>
        private readonly IPoint m_Point;

        #endregion


        #region Constructors

        public EAirport(int id, IPoint point) {
            this.Id = id;
            // Sets the counter to id + 1 whatever its previous value. For example, after
            // EAirport(40, p) the next automatically numbered airport gets 41.
            s_IdCounter = this.Id + 1;

            this.m_Point = point;
            this.IATA = "";
            this.IFR = false;
            this.LongestRunwayLength = 0;
            this.AirportType = AirportTypeEnum.AD;
            this.AirportElevation = 0;
            this.AirportOfEntry = false;
            this.Runways = new List<IRunway>();
        }

        public EAirport(IPoint point, bool ifr, string longestRunwayLength, AirportTypeEnum airportType, string airportElevation, bool isAirportOfEntry, string iata) {
            // Post-increment: this airport takes the current counter value and the next automatic
            // airport gets that value plus one.
            this.Id = s_IdCounter++;
            this.m_Point = point;
            this.IATA = iata;
            this.IFR = ifr;

            int length;
            // A null, empty or non-numeric length such as "N/A" leaves length at 0, and that 0 is
            // stored as LongestRunwayLength.
            int.TryParse(longestRunwayLength, out length);
            this.LongestRunwayLength = length;
            this.AirportType = airportType;

            int elevation;
            // Elevation follows the same rule: text that cannot be parsed stores 0.
            int.TryParse(airportElevation, out elevation);
            this.AirportElevation = elevation;
            this.AirportOfEntry = isAirportOfEntry;

            this.Runways = new List<IRunway>();
        }

        public EAirport(int id, IPoint point, bool ifr, string longestRunwayLength, AirportTypeEnum airportType, string airportElevation, bool isAirportOfEntry, string iata) {
            this.Id = id;
            // As in the two-argument constructor, the counter jumps to id + 1.
            s_IdCounter = this.Id + 1;

            this.m_Point = point;
            this.IATA = iata;
            this.IFR = ifr;

            int length;
            int.TryParse(longestRunwayLength, out length);
            this.LongestRunwayLength = length;
            this.AirportType = airportType;

            int elevation;
            int.TryParse(airportElevation, out elevation);
            this.AirportElevation = elevation;
            this.AirportOfEntry = isAirportOfEntry;

            this.Runways = new List<IRunway>();
        }

        #endregion


        #region Properties

        public int Id { get; private set; }

        public string Identifier {
            get { return this.m_Point.Identifier; }
            // PropertyChanged is raised even when there is no point to update, so listeners
            // refresh either way.
            set {
                if (this.m_Point != null) {
                    this.m_Point.Identifier = value;
                }

                this.OnPropertyChanged(nameof(this.Identifier));
            }
        }

        public string FIR {
            get {
                // With no wrapped point, FIR reads as an empty string and its setter does nothing.
                if (this.m_Point != null) {
                    return this.m_Point.FIR;
                }

                return string.Empty;
            }
            set {
                if (this.m_Point != null) {
                    this.m_Point.FIR = value;
                }
            }
        }

        public string UIR {
            get {
                return this.m_Point.UIR;
            }
        }

        public ISphericalCoordinate Position {
            get {
                return this.m_Point.Position;
            }
        }

        public string ICAO {
            get {
                return this.m_Point.ICAO;
            }
        }

        public string IATA { get; set; }

        public string Name {
            get { return this.m_Point.Name; }
            set {
                if (this.m_Point != null) {
                    this.m_Point.Name = value;
                }
                this.OnPropertyChanged("Name");
            }
        }

        public int PointId {
            get { return this.m_Point.PointId; }
        }

        public List<IRunway> Runways { get; private set; }

        #endregion


        #region IPoint impl

        public double MagneticVariation {
            get {
                // Reads 0 when no point is wrapped.
                if (this.m_Point != null) {
                    return this.m_Point.MagneticVariation;
                }
                return 0;
            }
            set {
                // Only an EPoint can take a new variation; for any other point type, or for null,
                // the assignment is ignored.
                if (this.m_Point is EPoint) {
                    ((EPoint) this.m_Point).SetMagneticVariation(value);
                }
            }
        }

        public string MagneticVariationString {
            get { return this.m_Point.MagneticVariationString; }
        }

        public void SetPosition(ISphericalCoordinate position) {
            this.m_Point.SetPosition(position);
        }

        #endregion

        #region IAirport impl

        public bool IFR { get; set; }

        public int LongestRunwayLength { get; set; }

        public AirportTypeEnum AirportType { get; set; }

        public int AirportElevation { get; set; }
        public bool AirportOfEntry { get; set; }
        
        public string Frequency {
            get { return this.m_Point.Frequency; }
        }

        public string FAAIdent { get; set; }

        public bool HasPseduoICAOCode { get; set; }

        #endregion

        #region Methods

        public void AddRunway(IRunway runway) {
            // Every constructor creates Runways, so adding needs no null check; duplicate runways
            // are not filtered out.
            this.Runways.Add(runway);
        }

        #endregion

        #region IAirport implementation

        /// <summary>
        /// Shallow copy
        /// </summary>
        /// <returns>clone of the airport</returns>
        public IAirport Clone() {
            // The clone shares the wrapped point, the Runways list and the PropertyChanged
            // subscribers with the original. So AddRunway or a Name change made on either one
            // shows through both.
            return (EAirport) this.MemberwiseClone();
        }

        #endregion


        #region INotifyPropertyChanged impl

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            // The null-conditional invoke makes raising the event a no-op when nothing is
            // subscribed. CallerMemberName fills in the name when a property calls this without an
            // argument.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public string GetIdentifier() {
            return Identifier;
        }

        public bool Equals(IAirport other) {
            if (other == null) return false;
            // Two airports are equal when their identifiers match by ordinal, case-sensitive
            // string comparison; Id, IATA and position are not compared.
            return Identifier.Equals(other.Identifier);
        }
    }
}
