/*
 * Reads the direct segments of the random-route areas from the database. Segment types and their
 * categories are read once and cached. Segments are read per type and flight level, then resolved
 * to the points and airports the repository has already loaded, falling back to a single lookup by
 * point id. The public filters keep segments inside a latitude-longitude box and, if asked, those
 * leaving the departure or reaching the destination airport.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabase.Route
{
    /// <summary>The direct (DCT) segments of the random-route areas and their types.</summary>
    public partial class NavigationRepository
    {
        /// <summary>
        /// Filled on the first call to GetAllDctSegmentTypes and returned as is on later calls.
        /// </summary>
        private List<DCTSegmentType> m_DctSegmentTypes;

        /// <summary>Every DCT segment type with its category, flight-level band and FIRs.</summary>
        public IEnumerable<DCTSegmentType> GetAllDctSegmentTypes()
        {
            if (m_DctSegmentTypes == null)
            {
                // Categories are indexed by Id; ToDictionary throws if two categories share an Id.
                var categories = Read("SELECT Id, Name FROM DCTSegmentCategory", r => new DCTSegmentCategory { CategoryId = Int(r, "Id"), CategoryName = Text(r, "Name") }).ToDictionary(c => c.CategoryId);
                m_DctSegmentTypes = Read("SELECT Id, TypeName, Description, Category, LowerFlightlevel, UpperFlightlevel, FIRList FROM DCTSegmentType", r =>
                {
                    DCTSegmentCategory category;
                    // A type whose category id is not found gets an empty DCTSegmentCategory
                    // instead of null.
                    categories.TryGetValue(Int(r, "Category"), out category);
                    // The FIR list text is split on commas and spaces with empty entries dropped,
                    // so "AAAA, BBBB" gives two FIRs.
                    var type = new DCTSegmentType { TypeId = Int(r, "Id"), TypeName = Text(r, "TypeName"), Description = Text(r, "Description"), Category = category ?? new DCTSegmentCategory(),
                        FIRList = Text(r, "FIRList").Split(new[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries).ToList() };
                    type.FlightlevelLimit.LowerFlightlevel = Int(r, "LowerFlightlevel");
                    type.FlightlevelLimit.UpperFlightlevel = Int(r, "UpperFlightlevel");
                    return type;
                });
            }
            return m_DctSegmentTypes;
        }

        /// <summary>The type's segments open at the flight level with both ends inside the box from bottom-left to top-right.</summary>
        public IEnumerable<DCTEdge> GetDCTSegmentsWithinLimits(DCTSegmentType type, int flightlevel, double blLat, double blLon, double trLat, double trLon)
        {
            // The flight level test is done in the query; a segment is kept only when both of its
            // ends pass IsWithinLimits, and the result is materialized into a list.
            return ReadDCTEdges(type, flightlevel).Where(e => IsWithinLimits(e.From, blLat, trLon, trLat, blLon) && IsWithinLimits(e.To, blLat, trLon, trLat, blLon)).ToList();
        }

        /// <summary>As GetDCTSegmentsWithinLimits, only the segments leaving ADEP or arriving at DEST (ICAO codes).</summary>
        public IEnumerable<DCTEdge> GetAirportDCTSegmentsWithinLimits(DCTSegmentType type, int flightlevel, string adep, string dest, double blLat, double blLon, double trLat, double trLon)
        {
            // Identifiers are compared exactly, and a segment matches if either its departure end
            // or its arrival end fits.
            return GetDCTSegmentsWithinLimits(type, flightlevel, blLat, blLon, trLat, trLon)
                .Where(e => (e.FromAirport != null && e.FromAirport.Identifier == adep) || (e.ToAirport != null && e.ToAirport.Identifier == dest)).ToList();
        }

        private List<DCTEdge> ReadDCTEdges(DCTSegmentType type, int flightlevel)
        {
            // Both lookups are rebuilt on each call. Waypoints are grouped by PointId first, so a
            // point listed twice keeps its first entry instead of making ToDictionary throw.
            var airports = Airports.ToDictionary(a => a.Id);
            var points = GetAllWaypoints().GroupBy(p => p.PointId).ToDictionary(g => g.Key, g => g.First());
            IPoint point;
            EAirport fromAirport, toAirport;
            // The bounds are inclusive: at flight level 250, both a segment from 195 to 460 and
            // one from 250 to 300 are read.
            return Read("SELECT FromPoint, ToPoint, LowerFl, UpperFl, FromAirport, ToAirport FROM DCTSegment WHERE Type = @type AND LowerFl <= @fl AND UpperFl >= @fl", r =>
            {
                // TryGetValue sets the airport to null when the id is not found, so ends that are
                // not airports give a null FromAirport or ToAirport.
                airports.TryGetValue(Int(r, "FromAirport"), out fromAirport);
                airports.TryGetValue(Int(r, "ToAirport"), out toAirport);
                // An end point missing from the waypoints is fetched by PointById; the first
                // argument is fully evaluated before the second TryGetValue reuses point.
                return new DCTEdge(points.TryGetValue(Int(r, "FromPoint"), out point) ? point : PointById(Int(r, "FromPoint")),
                    points.TryGetValue(Int(r, "ToPoint"), out point) ? point : PointById(Int(r, "ToPoint")),
                    Int(r, "LowerFl"), Int(r, "UpperFl"), type, fromAirport, toAirport);
            }, new SqlParameter("@type", type.TypeId), new SqlParameter("@fl", flightlevel));
        }
    }
}
