/*
 * Reads a NAV2 SQL Server database into memory and serves it as lazily cached collections of
 * entities. Every query goes through Read, which opens its own connection, maps each row with a
 * lambda and returns all rows as a list. The Text, Int, Bool and Shape helpers turn NULL columns
 * into "", 0, false or null. Points are loaded on demand, and every other entity gets its position
 * by looking its point id up in that one dictionary, so airports, navaids, waypoints and airway
 * segments share the same point objects. Each collection is built at its first read and kept for
 * the repository's life, while procedures are read and cached per airport identifier.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Types;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Foundation;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabase.Route
{
    /// <summary>
    /// The navigation data of one NAV2 database held in memory: airports with runways, navaids,
    /// waypoints and airways are read on first use; procedures are read per airport.
    /// </summary>
    public partial class NavigationRepository
    {
        /// <summary>
        /// Its connection string is the one every Read call connects with, and the SRS routes are
        /// also handed to it to load their items.
        /// </summary>
        private readonly SqlReader m_Reader;
        /// <summary>
        /// Like the caches below, this stays null until its property first runs and is never
        /// cleared afterwards, so database changes made after that are not seen by this instance.
        /// </summary>
        private Dictionary<int, EPoint> m_Points;
        private List<EAirport> m_Airports;
        private Dictionary<int, EVHFNavaid> m_VHFNavaids;
        private Dictionary<int, ENDBNavaid> m_NDBNavaids;
        private Dictionary<int, EWaypoint> m_Waypoints;
        private List<EAirway> m_Airways;
        private List<ETerminalPoint> m_TerminalPoints;
        private Dictionary<int, ESRSData> m_SRSDataElements;
        private List<ERADData> m_RADDataElements;
        private List<EAirspace> m_Airspaces;
        private List<ERestrictedAirspace> m_RestrictedAirspaces;
        private List<EGridMora> m_GridMoraElements;
        private List<EPaxInfo> m_PaxInfoElements;
        /// <summary>
        /// Procedures keyed by airport identifier, with a null identifier stored under "". An
        /// unknown airport, or one without procedures, gets an empty list here too, so it is not
        /// queried again.
        /// </summary>
        private readonly Dictionary<string, List<ESIDSTAR>> m_Procedures = new Dictionary<string, List<ESIDSTAR>>();

        public NavigationRepository(string connectionString)
        {
            m_Reader = new SqlReader(connectionString);
        }

        public SqlReader Reader { get { return m_Reader; } }

        #region Reading

        /// <summary>
        /// Opens a new connection for each call and reads every row into the list before the
        /// connection is disposed, so the caller never holds an open connection and map must not
        /// keep the reader. An empty result gives an empty list, never null.
        /// </summary>
        private List<T> Read<T>(string sql, Func<SqlDataReader, T> map, params SqlParameter[] parameters)
        {
            var result = new List<T>();
            using (var connection = new SqlConnection(m_Reader.ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                // A SqlParameter can belong to only one command's parameter collection, which is
                // why callers create new parameter objects for every query.
                command.Parameters.AddRange(parameters);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(map(reader));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// NULL becomes "" so callers can test Length or IsNullOrEmpty without null checks. The
        /// invariant culture formats numbers the same way, with a decimal point, on every machine.
        /// </summary>
        private static string Text(SqlDataReader r, string column)
        {
            int i = r.GetOrdinal(column);
            return r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NULL becomes 0, and for a point column that means PointById finds no point and yields
        /// null.
        /// </summary>
        private static int Int(SqlDataReader r, string column)
        {
            int i = r.GetOrdinal(column);
            return r.IsDBNull(i) ? 0 : Convert.ToInt32(r.GetValue(i));
        }

        /// <summary>
        /// NULL counts as false.
        /// </summary>
        private static bool Bool(SqlDataReader r, string column)
        {
            int i = r.GetOrdinal(column);
            return !r.IsDBNull(i) && Convert.ToBoolean(r.GetValue(i));
        }

        /// <summary>A WKT shape column as geography (SRID 4326); null when empty.</summary>
        private static SqlGeography Shape(SqlDataReader r, string column)
        {
            string wkt = Text(r, column);
            // SRID 4326 is WGS 84 latitude/longitude. Text that is not valid WKT throws from
            // STGeomFromText and so aborts the whole Read.
            return wkt.Length == 0 ? null : SqlGeography.STGeomFromText(new SqlChars(wkt), 4326);
        }

        private Dictionary<int, EPoint> Points
        {
            get
            {
                if (m_Points == null)
                {
                    m_Points = Read("SELECT Id, Latitude, Longitude, FIR, UIR, Identifier, ICAO, MagneticVariation, Frequency, Name FROM Point",
                        r => new EPoint(Int(r, "Id"), Convert.ToDouble(r["Latitude"]), Convert.ToDouble(r["Longitude"]), Text(r, "FIR"), Text(r, "UIR"),
                            Text(r, "Identifier"), Text(r, "ICAO"), Text(r, "MagneticVariation"), Text(r, "Frequency"), Text(r, "Name")))
                        .ToDictionary(p => p.PointId);
                }
                return m_Points;
            }
        }

        /// <summary>
        /// An unknown id, including the 0 that a NULL column gives, yields null instead of
        /// throwing, so entities may carry a null point. The first call loads every point.
        /// </summary>
        private EPoint PointById(int id)
        {
            EPoint point;
            return Points.TryGetValue(id, out point) ? point : null;
        }

        #endregion

        /// <summary>Airports (identifier = ICAO code) with their runways.</summary>
        public List<EAirport> Airports
        {
            get
            {
                if (m_Airports == null)
                {
                    // Airports are indexed by Id so the runways can be attached. m_Airports is set
                    // only after all runways are added, so a failure in either query leaves the
                    // cache empty and the next read retries.
                    var airports = Read("SELECT Id, Point, IATA, IFR, LongestRunwayLength, AirportType, Elevation, AirportOfEntry FROM Airport",
                        r => new EAirport(Int(r, "Id"), PointById(Int(r, "Point")), Bool(r, "IFR"), Text(r, "LongestRunwayLength"),
                            (AirportTypeEnum)Int(r, "AirportType"), Text(r, "Elevation"), Bool(r, "AirportOfEntry"), Text(r, "IATA")))
                        .ToDictionary(a => a.Id);
                    // Ordering by airport, then Id, adds each airport's runways in id order. A
                    // runway whose airport row is missing is skipped.
                    foreach (var runway in Read("SELECT Id, Airport, Point, Length FROM Runway ORDER BY Airport, Id", r => new { Id = Int(r, "Id"), Airport = Int(r, "Airport"), Point = Int(r, "Point"), Length = Int(r, "Length") }))
                    {
                        EAirport airport;
                        if (airports.TryGetValue(runway.Airport, out airport))
                        {
                            airport.AddRunway(new ERunway(PointById(runway.Point), airport, runway.Id, runway.Length));
                        }
                    }
                    m_Airports = airports.Values.ToList();
                }
                return m_Airports;
            }
        }

        public List<IRunway> Runways
        {
            // Builds a new flattened list on every read, while the airports themselves stay
            // cached.
            get { return Airports.SelectMany(a => a.Runways).ToList(); }
        }

        /// <summary>Airports, navaids and waypoints.</summary>
        public IEnumerable<IPoint> AllWayPoints
        {
            // Same as GetAllWaypoints with its defaults, so terminal points are left out and a new
            // list is built on each read.
            get { return GetAllWaypoints(); }
        }

        /// <summary>Fixed routes (SRS) by id, with their route items in order.</summary>
        public Dictionary<int, ESRSData> SRSDataElements
        {
            get
            {
                if (m_SRSDataElements == null)
                {
                    var srsData = Read("SELECT Id, Identifier, Type, FromFl, ToFl, RADAnnex, Number FROM SRS",
                        r => new ESRSData(Int(r, "Id"), Text(r, "Identifier"), Text(r, "Type"), Int(r, "FromFl"), Int(r, "ToFl"), Text(r, "RADAnnex"), Int(r, "Number")));
                    // The whole list is handed to the reader before it is indexed and cached, so
                    // the cached entries are the ones it has been given.
                    m_Reader.LoadSRSRouteItems(srsData);
                    m_SRSDataElements = srsData.ToDictionary(s => s.Id);
                }
                return m_SRSDataElements;
            }
        }

        /// <summary>RAD restrictions of airway stretches.</summary>
        public List<ERADData> RADDataElements
        {
            get
            {
                // The columns read with Int (Id, FromFl, ToFl) give 0 when NULL, and the rest give
                // "".
                return m_RADDataElements ?? (m_RADDataElements = Read("SELECT Id, Airway, FromPoint, ToPoint, Annex, Nummer, FromFl, ToFl, Departure, Destination FROM RAD",
                    r => new ERADData(Int(r, "Id"), Text(r, "Airway"), Text(r, "FromPoint"), Text(r, "ToPoint"), Text(r, "Annex"), Text(r, "Nummer"),
                        Int(r, "FromFl"), Int(r, "ToFl"), Text(r, "Departure"), Text(r, "Destination"))));
            }
        }

        /// <summary>FIR and UIR airspaces (EFirUir) with their shapes.</summary>
        public List<EAirspace> Airspaces
        {
            get
            {
                // The cast types the lambda's result as EAirspace so Read builds a List<EAirspace>
                // for the field. The upper limit is passed ahead of the lower one, unlike the
                // SELECT's column order.
                return m_Airspaces ?? (m_Airspaces = Read("SELECT Id, Identifier, Name, Address, FirUirType, LowerLimit, UpperLimit, UirUpperLimit, Shape FROM FirUir",
                    r => (EAirspace)new EFirUir(Int(r, "Id"), Text(r, "Identifier"), Text(r, "Name"), Int(r, "UpperLimit"), Int(r, "LowerLimit"), Text(r, "Address"),
                        Shape(r, "Shape"), (FirUirType)Int(r, "FirUirType"), Int(r, "UirUpperLimit"))));
            }
        }

        public List<ERestrictedAirspace> RestrictedAirspaces
        {
            get
            {
                // Here too the upper limit is passed before the lower one.
                return m_RestrictedAirspaces ?? (m_RestrictedAirspaces = Read("SELECT Id, Identifier, Name, Type, LowerLimit, UpperLimit, Shape FROM RestrictedAirspace",
                    r => new ERestrictedAirspace(Int(r, "Id"), Text(r, "Identifier"), Text(r, "Name"), Int(r, "UpperLimit"), Int(r, "LowerLimit"), Shape(r, "Shape"),
                        (RestrictedAirspaceType)Int(r, "Type"))));
            }
        }

        public List<EGridMora> GridMoraElements
        {
            get
            {
                // Index is bracketed because INDEX is a reserved word in T-SQL.
                return m_GridMoraElements ?? (m_GridMoraElements = Read("SELECT [Index], Height FROM GridMora", r => new EGridMora(Int(r, "Index"), Text(r, "Height"))));
            }
        }

        public List<EPaxInfo> PaxInfoElements
        {
            get
            {
                // Unlike the other tables, Id is read as text here. Latitude and Longitude must
                // not be NULL, since they are converted directly.
                return m_PaxInfoElements ?? (m_PaxInfoElements = Read("SELECT Id, Type, Text1, Text2, Latitude, Longitude FROM PaxInfo",
                    r => new EPaxInfo(Text(r, "Id"), Text(r, "Type"), Text(r, "Text1"), Text(r, "Text2"), Convert.ToDouble(r["Latitude"]), Convert.ToDouble(r["Longitude"]))));
            }
        }

        /// <summary>Waypoints named like coordinates ("5520N", "55N20", "N5520", "5N520"), by point id.</summary>
        public Dictionary<int, EWaypoint> PseudoNamedWaypoints
        {
            get
            {
                // This is not cached, so every read filters the cached waypoints again. A null
                // identifier is tested as "" and never matches. For example, "55N20" fails
                // \d{4}[NEWS] at the N but matches \d{2}[NEWS]\d{2}, while "5520NX" matches
                // nothing because of the $ anchor.
                return Waypoints.Values.Where(w => Regex.IsMatch(w.Identifier ?? "", @"^(\d{4}[NEWS]|\d{2}[NEWS]\d{2}|[NEWS]\d{4}|\d[NEWS]\d{3})$", RegexOptions.IgnoreCase))
                    .ToDictionary(w => w.PointId);
            }
        }

        /// <summary>VOR/DME/TACAN navaids by point id.</summary>
        public Dictionary<int, EVHFNavaid> VHFNavaids
        {
            get
            {
                // Keyed by PointId, so a duplicate throws from ToDictionary. Nothing is then
                // cached, and the next read queries again.
                return m_VHFNavaids ?? (m_VHFNavaids = Read("SELECT Id, Point, Type FROM VHFNavaid",
                    r => new EVHFNavaid(Int(r, "Id"), PointById(Int(r, "Point")), (EVHFNavaid.VHFType)Int(r, "Type"))).ToDictionary(n => n.PointId));
            }
        }

        /// <summary>NDBs by point id.</summary>
        public Dictionary<int, ENDBNavaid> NDBNavaids
        {
            get
            {
                return m_NDBNavaids ?? (m_NDBNavaids = Read("SELECT Id, Point FROM NDBNavaid",
                    r => new ENDBNavaid(Int(r, "Id"), PointById(Int(r, "Point")))).ToDictionary(n => n.PointId));
            }
        }

        /// <summary>Enroute waypoints by point id.</summary>
        public Dictionary<int, EWaypoint> Waypoints
        {
            get
            {
                // WaypointType is kept as text, while UsageType is read as a number that is 0 when
                // NULL.
                return m_Waypoints ?? (m_Waypoints = Read("SELECT Id, Point, WaypointType, UsageType FROM Waypoint",
                    r => new EWaypoint(Int(r, "Id"), PointById(Int(r, "Point")), Text(r, "WaypointType"), Int(r, "UsageType"))).ToDictionary(n => n.PointId));
            }
        }

        /// <summary>Terminal (procedure) points of the airports.</summary>
        public List<ETerminalPoint> TerminalPoints
        {
            get
            {
                if (m_TerminalPoints == null)
                {
                    // Reading Airports here loads the airports and their runways if needed. The
                    // index by Id is local and is dropped after loading.
                    var airports = Airports.ToDictionary(a => a.Id);
                    m_TerminalPoints = Read("SELECT Id, Point, Airport, PointType FROM TerminalPoint", r =>
                    {
                        EAirport airport;
                        // An unknown or NULL airport leaves airport null, and the terminal point
                        // carries that null rather than the row being dropped.
                        airports.TryGetValue(Int(r, "Airport"), out airport);
                        return new ETerminalPoint(Int(r, "Id"), PointById(Int(r, "Point")), airport, Text(r, "PointType"));
                    });
                }
                return m_TerminalPoints;
            }
        }

        /// <summary>Airways with their segments in order.</summary>
        public List<EAirway> Airways
        {
            get
            {
                if (m_Airways == null)
                {
                    // Sorting by identifier sets the order in which the dictionary is filled,
                    // which is the order the cached list comes out in.
                    var airways = Read("SELECT Id, Identifier FROM Airway ORDER BY Identifier", r => new EAirway(Int(r, "Id"), Text(r, "Identifier"))).ToDictionary(a => a.Id);
                    // Order is bracketed as a T-SQL reserved word. Sorting by airway, then
                    // [Order], appends each airway's segments in route order, and segments of an
                    // airway missing from the first query are skipped.
                    foreach (var s in Read("SELECT Id, Airway, FromPoint, ToPoint, Direction, MinFlightLevel, MaxFlightLevel, MinFlightLevelReverse, CruiseTable FROM AirwaySegment ORDER BY Airway, [Order]",
                        r => new { Id = Int(r, "Id"), Airway = Int(r, "Airway"), From = Int(r, "FromPoint"), To = Int(r, "ToPoint"), Direction = Int(r, "Direction"),
                            Min = Text(r, "MinFlightLevel"), Max = Text(r, "MaxFlightLevel"), MinReverse = Text(r, "MinFlightLevelReverse"), CruiseTable = Text(r, "CruiseTable") }))
                    {
                        EAirway airway;
                        if (airways.TryGetValue(s.Airway, out airway))
                        {
                            airway.Segments.Add(new EAirwaySegment(s.Id, airway, PointById(s.From), PointById(s.To), (EAirwaySegment.DirectionType)s.Direction, s.Min, s.Max, s.MinReverse, s.CruiseTable));
                        }
                    }
                    m_Airways = airways.Values.ToList();
                }
                return m_Airways;
            }
        }

        /// <summary>The identifiers of the airways through the point, joined with "/" ("" when none).</summary>
        public string GetAirwaysFromPointId(int pointId)
        {
            // Either end of a segment counts, and null ends are skipped. Distinct drops repeated
            // identifiers when several airways share one. For example, a point that ends one UL601
            // segment, starts the next and also lies on UN872 gives "UL601/UN872". Every segment
            // is scanned on each call.
            return string.Join("/", Airways.Where(a => a.Segments.Any(s => (s.From != null && s.From.PointId == pointId) || (s.To != null && s.To.PointId == pointId)))
                .Select(a => a.Identifier).Distinct());
        }

        /// <summary>Airports, navaids and waypoints, and on request the terminal points.</summary>
        public List<IPoint> GetAllWaypoints(bool shouldIncludeTerminalPoints = false, bool shouldIncludeUserDefinedWaypoints = false)
        {
            // The result lists airports, then VHF navaids, then NDBs, then waypoints, then
            // terminal points when asked for. A new list is built on every call.
            var points = Airports.Cast<IPoint>().Concat(VHFNavaids.Values).Concat(NDBNavaids.Values).Concat(Waypoints.Values);
            return (shouldIncludeTerminalPoints ? points.Concat(TerminalPoints) : points).ToList();
        }

        /// <summary>The points inside the box from south to north and west to east (also across the 180th meridian).</summary>
        public IEnumerable<IPoint> FilterByLatLon(IEnumerable<IPoint> points, double south, double east, double north, double west)
        {
            // Note the argument order: south, east, north, west. The result is materialized so the
            // filter runs only once.
            return points.Where(p => IsWithinLimits(p, south, east, north, west)).ToList();
        }

        public static bool IsWithinLimits(IPoint point, double south, double east, double north, double west)
        {
            // C# % keeps the sign of the dividend, so adding 360 and taking % again maps any
            // difference into [0, 360). Example: west 170 and east -170 give width 20. Longitude
            // 175 gives offset 5 and longitude -175 gives 15, so both are inside, while 0 gives
            // 190 and is outside. Equal east and west give width 0, so only that meridian matches.
            // Latitude is not wrapped, so south must not exceed north.
            double width = ((east - west) % 360 + 360) % 360;
            return point != null && point.Position != null && point.Position.Latitude >= south && point.Position.Latitude <= north
                && ((point.Position.Longitude - west) % 360 + 360) % 360 <= width;
        }

        /// <summary>Every point with the identifier (several navaids may share one); none for an unknown identifier.</summary>
        public List<IPoint> GetAllWaypointsByIdentifier(string identifier, bool shouldIncludeTerminalPoints = false)
        {
            // The match ignores case and the full point list is built on every call. An unknown
            // identifier gives an empty list, never null.
            return GetAllWaypoints(shouldIncludeTerminalPoints).Where(p => string.Equals(p.Identifier, identifier, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private List<ESIDSTAR> ProceduresOf(string airportICAO)
        {
            List<ESIDSTAR> procedures;
            // The cache lookup uses the identifier exactly as given, and so does the airport match
            // below, so "eddf" and "EDDF" are looked up and cached separately.
            if (m_Procedures.TryGetValue(airportICAO ?? "", out procedures))
            {
                return procedures;
            }
            procedures = new List<ESIDSTAR>();
            // Takes the first airport whose identifier equals the code exactly. If there is none,
            // the empty list stays and is still cached below.
            var airport = Airports.FirstOrDefault(a => a.Identifier == airportICAO);
            if (airport != null)
            {
                // The procedure headers are indexed by Id so the joined rows can be attached to
                // them. The resulting list comes out in identifier order.
                var byId = Read("SELECT Id, Identifier, Type FROM SidStar WHERE Airport = @airport ORDER BY Identifier",
                    r => new ESIDSTAR(Int(r, "Id"), Text(r, "Identifier"), airport, (ESIDSTAR.SIDSTARType)Int(r, "Type")), new SqlParameter("@airport", airport.Id))
                    .ToDictionary(s => s.Id);
                // Keyed by part id across the whole airport, so the first row of a part creates it
                // and later rows only add points to it.
                var parts = new Dictionary<int, ESIDSTARPath>();
                // The inner joins drop parts that have no points. Rows are sorted by procedure,
                // then part, then path order, so each part's points are added in path order.
                var rows = Read("SELECT SIDSTARComposite.SIDSTAR, SIDSTARPart.Id AS PartId, SIDSTARPart.PartType, SIDSTARPart.Runway, SIDSTARPart.ByATCOnly, SIDSTARPoint.Id AS SidStarPointId, " +
                    "SIDSTARPoint.Point, SIDSTARPoint.AltitudeType, SIDSTARPoint.Altitude, SIDSTARPoint.Altitude2, SIDSTARPoint.ByAtcOnly AS PointByAtcOnly " +
                    "FROM SidStar INNER JOIN SIDSTARComposite ON SidStar.Id = SIDSTARComposite.SIDSTAR " +
                    "INNER JOIN SIDSTARPart ON SIDSTARComposite.SIDSTARPart = SIDSTARPart.Id " +
                    "INNER JOIN SIDSTARPartPathComposite ON SIDSTARPart.Id = SIDSTARPartPathComposite.SIDSTARPart " +
                    "INNER JOIN SIDSTARPoint ON SIDSTARPartPathComposite.SIDSTARPoint = SIDSTARPoint.Id " +
                    "WHERE SidStar.Airport = @airport ORDER BY SIDSTARComposite.SIDSTAR, SIDSTARPart.Id, SIDSTARPartPathComposite.[Order]",
                    r => new { SidStar = Int(r, "SIDSTAR"), Part = Int(r, "PartId"), PartType = Int(r, "PartType"), Runway = Text(r, "Runway"), ByATCOnly = Int(r, "ByATCOnly"), Id = Int(r, "SidStarPointId"),
                        Point = Int(r, "Point"), AltitudeType = Text(r, "AltitudeType"), Altitude = Int(r, "Altitude"), Altitude2 = Int(r, "Altitude2"), PointByAtcOnly = Bool(r, "PointByAtcOnly") },
                    new SqlParameter("@airport", airport.Id));
                foreach (var row in rows)
                {
                    ESIDSTAR sidStar;
                    // A row whose procedure was not returned by the first query is skipped.
                    if (!byId.TryGetValue(row.SidStar, out sidStar))
                    {
                        continue;
                    }
                    ESIDSTARPath part;
                    if (!parts.TryGetValue(row.Part, out part))
                    {
                        // Empty runway text becomes null, so the part has no runway and the runway
                        // lookup below finds nothing.
                        part = new ESIDSTARPath(new ESIDSTARPart(row.Part, (ESIDSTARPart.PartType)row.PartType, string.IsNullOrEmpty(row.Runway) ? null : row.Runway, (ByATCType)row.ByATCOnly));
                        parts.Add(row.Part, part);
                        sidStar.Parts.Add(part);
                        var runway = airport.Runways.FirstOrDefault(rw => rw.Identifier == part.Part.RunwayIdentifier);
                        // Only runway transitions connect a procedure to a runway, and each runway
                        // is added once however many transitions use it.
                        if (runway != null && part.Part.Type == ESIDSTARPart.PartType.RunwayTransition && !sidStar.RunwayConnections.Contains(runway))
                        {
                            sidStar.RunwayConnections.Add(runway);
                        }
                    }
                    part.Points.Add(new ESIDSTARPoint(row.Id, PointById(row.Point), row.AltitudeType, row.Altitude, row.Altitude2, row.PointByAtcOnly));
                }
                // Procedures that got no parts still stay in the list.
                procedures = byId.Values.ToList();
            }
            m_Procedures[airportICAO ?? ""] = procedures;
            return procedures;
        }

        private IEnumerable<ESIDSTAR> ProceduresOf(string airportICAO, string runway, params ESIDSTAR.SIDSTARType[] types)
        {
            // Example: runway "25R" keeps procedures with no runway connections and those
            // connected to 25R, and drops one connected only to 07L. A null or empty runway keeps
            // every procedure of the given types. ToList returns a new list each call and leaves
            // the per-airport cache untouched.
            return ProceduresOf(airportICAO).Where(p => types.Contains(p.Type) && (string.IsNullOrEmpty(runway) || !p.RunwayConnections.Any() || p.RunwayConnections.Any(r => r.Identifier == runway))).ToList();
        }

        public IEnumerable<ESIDSTAR> GetSIDListForAirport(string airportICAO, string runway = null)
        {
            return ProceduresOf(airportICAO, runway, ESIDSTAR.SIDSTARType.SID);
        }

        /// <summary>STARs and approaches of the airport.</summary>
        public IEnumerable<ESIDSTAR> GetSTARListForAirport(string airportICAO, string runway = null)
        {
            // Both STARs and approaches pass the type filter.
            return ProceduresOf(airportICAO, runway, ESIDSTAR.SIDSTARType.STAR, ESIDSTAR.SIDSTARType.Approach);
        }

        /// <summary>The SIDs whose enroute points are the airport's departure points.</summary>
        public IEnumerable<ESIDSTAR> GetDepPointsForAirport(string airportICAO)
        {
            // Returns every SID of the airport, with no runway filter.
            return GetSIDListForAirport(airportICAO);
        }
    }
}
