/*
 * Defines the point entities of the navigation database. EPoint holds a row's position, codes and
 * magnetic variation; ENAV and its subclasses add the row id of a waypoint, terminal point, VHF
 * navaid or NDB navaid by copying an existing EPoint. Runways wrap a point and an airport and
 * carry a length in feet. Magnetic variation is kept both as text and as a number, and the two are
 * always set together so they agree.
 */
using System;
using System.Globalization;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Entity
{
    /// <summary>A row of the Point table.</summary>
    public class EPoint : IPoint
    {
        public static int idCounter = 1;
        private ISphericalCoordinate m_Position;

        public EPoint(int pointId, double latitude, double longitude, string fir, string uir, string identifier, string icao, string magneticVariation, string frequency, string name)
        {
            this.PointId = pointId;
            // The coordinate is built here from the raw latitude and longitude; SetPosition can
            // later replace it with any ISphericalCoordinate.
            this.m_Position = new ASSphereCoord2D(latitude, longitude);
            this.FIR = fir;
            this.UIR = uir;
            this.Identifier = identifier;
            this.ICAO = icao;
            // Null variation text becomes empty, so MagneticVariationString is never null after
            // construction.
            this.MagneticVariationString = magneticVariation ?? "";
            double variation;
            // A failed parse, as for empty or non-numeric text, leaves variation at 0, so a
            // missing variation reads as 0 instead of throwing.
            double.TryParse(this.MagneticVariationString, NumberStyles.Float, CultureInfo.InvariantCulture, out variation);
            this.MagneticVariation = variation;
            this.Frequency = frequency;
            this.Name = name;
        }

        public int PointId { get; private set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string ICAO { get; private set; }
        public string FIR { get; set; }
        public string UIR { get; private set; }
        public string Frequency { get; private set; }
        public ISphericalCoordinate Position { get { return m_Position; } }
        public double MagneticVariation { get; private set; }
        public string MagneticVariationString { get; private set; }

        public void SetPosition(ISphericalCoordinate position)
        {
            m_Position = position;
        }

        /// <summary>
        /// Writes both forms so the text and the number stay in step; the invariant culture keeps a
        /// dot as the decimal separator, so -2.5 becomes "-2.5".
        /// </summary>
        public void SetMagneticVariation(double variation)
        {
            MagneticVariation = variation;
            MagneticVariationString = variation.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Identifier;
        }
    }

    /// <summary>A point of the navigation database that is also a row of its own table (Waypoint, VHFNavaid, NDBNavaid).</summary>
    public abstract class ENAV : EPoint
    {
        /// <summary>
        /// Copies the point through EPoint's constructor: a new coordinate is made from the source
        /// position and the variation is parsed again from its string, so a later SetPosition on
        /// the source does not show here. PointId stays the source's, while Id is the row id of the
        /// derived table.
        /// </summary>
        protected ENAV(int id, EPoint point)
            : base(point.PointId, point.Position.Latitude, point.Position.Longitude, point.FIR, point.UIR, point.Identifier, point.ICAO, point.MagneticVariationString, point.Frequency, point.Name)
        {
            this.Id = id;
        }

        public int Id { get; private set; }
    }

    public class EWaypoint : ENAV
    {
        public enum WaypointUsageType
        {
            NoChange = 0
        }

        /// <summary>waypointType: the ARINC 424 type letters ("V" first for a VFR waypoint, "U" second for a user waypoint).</summary>
        public EWaypoint(int id, EPoint point, string waypointType = "", int usageType = 0) : base(id, point)
        {
            // Empty rather than null so IsVFRWaypoint can call StartsWith without a check.
            this.WaypointType = waypointType ?? "";
            // The cast accepts any int; values other than 0 give an unnamed WaypointUsageType.
            this.UsageType = (WaypointUsageType)usageType;
        }

        public string WaypointType { get; private set; }
        public WaypointUsageType UsageType { get; private set; }

        public bool IsVFRWaypoint()
        {
            // Case-insensitive, so "v" also marks a VFR waypoint; an empty type gives false.
            return WaypointType.StartsWith("V", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>A waypoint of the user's own waypoint file.</summary>
    public class EUserWaypoint : EWaypoint, SelnoTix.Domain.ASInterfaces.EntityInterfaces.IUserWaypoint
    {
        /// <summary>
        /// PointId is passed as the ENAV Id, so both ids of a user waypoint are equal.
        /// </summary>
        public EUserWaypoint(EPoint point, string waypointType, int usageType) : base(point.PointId, point, waypointType, usageType) { }
    }

    /// <summary>A terminal (procedure) point of an airport.</summary>
    public class ETerminalPoint : ENAV
    {
        public ETerminalPoint(int id, EPoint point, EAirport airport, string pointType) : base(id, point)
        {
            this.Airport = airport;
            this.PointType = pointType;
        }

        public EAirport Airport { get; private set; }
        public string PointType { get; private set; }
    }

    public class EVHFNavaid : ENAV
    {
        /// <summary>The *Navaid names are the same kinds as VOR, VORDME and TACAN.</summary>
        public enum VHFType
        {
            None = -1,
            VOR = 0,
            VORDME = 1,
            DME = 2,
            TACAN = 3,
            VORTAC = 4,
            MilitairyTacanNavaid = 5,
            ILSNavaid = 6,
            HighPowerBeacon = 7,
            HighPowerWithDME = 8,
            /// <summary>
            /// These aliases share the numbers of VOR, VORDME and TACAN, so any comparison, such as
            /// the one in isVOR, treats each alias as the same type.
            /// </summary>
            VORNavaid = VOR,
            VORDMENavaid = VORDME,
            TacanNavaid = TACAN
        }

        public EVHFNavaid(int id, EPoint point, VHFType type) : base(id, point)
        {
            this.Type = type;
        }

        public VHFType Type { get; private set; }

        /// <summary>ARINC 424 navaid class letters of the NAV2 row (power, range), its additional information code and the
        /// identifier of a collocated navaid.</summary>
        public string PowerRange { get; set; }
        public string AdditionalInfo { get; set; }
        public string Collocation { get; set; }

        public bool isVOR
        {
            // True for VOR, VORDME and VORTAC and for the aliases VORNavaid and VORDMENavaid; DME,
            // TACAN and the rest are not counted as VORs.
            get { return Type == VHFType.VOR || Type == VHFType.VORDME || Type == VHFType.VORTAC; }
        }

        public double FrequencyValue
        {
            // Parsed again from the Frequency text on every read.
            get { return ParseFrequency(Frequency); }
        }

        internal static double ParseFrequency(string frequency)
        {
            double value;
            // TryParse leaves 0 on failure, so a null, empty or malformed frequency yields 0
            // instead of an exception; "113.10" gives 113.1.
            double.TryParse(frequency, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }
    }

    public class ENDBNavaid : ENAV
    {
        public ENDBNavaid(int id, EPoint point) : base(id, point) { }

        /// <summary>ARINC 424 NDB class letters of the NAV2 row (type, power, weather broadcast, collocation).</summary>
        public string NavAidClass { get; set; }

        public double FrequencyValue
        {
            // Uses the VHF parser, so the same 0-on-failure rule holds for NDB frequencies.
            get { return EVHFNavaid.ParseFrequency(Frequency); }
        }
    }

    public class ERunway : IRunway
    {
        /// <summary>length in feet</summary>
        public ERunway(IPoint point, IAirport airport, int id, int length)
        {
            this.Point = point;
            this.Airport = airport;
            this.Id = id;
            // The integer is taken as feet, so 9843 becomes a 9843-foot ASLength that can be read
            // in other units.
            this.Length = ASLength.Create<Feet>(length);
        }

        public int Id { get; private set; }
        public IPoint Point { get; private set; }
        public IAirport Airport { get; private set; }
        /// <summary>
        /// Read from the runway's point on every call, so Point must not be null.
        /// </summary>
        public string Identifier { get { return Point.Identifier; } }
        public ASLength Length { get; private set; }

        public override string ToString()
        {
            return Identifier;
        }
    }
}
