/*
 * Checks that NavigationRepository loads airports, navaids, SIDs, airways and SRS routes from a
 * SQL Server catalog. The constructor runs once per test. It creates a fresh catalog from the nav2
 * schema, seeds a small network around a single airport and hands the repository its connection
 * string, so every test reads the same known rows.
 */
using System.Linq;
using NavigationDatabase.Route;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.Utility.ASUnits.Length;
using Xunit;

namespace SelnoTix.Tests
{
    public class NavigationDatabaseTests : IClassFixture<SqlServerFixture>
    {
        private readonly NavigationRepository _repo;

        public NavigationDatabaseTests(SqlServerFixture sql)
        {
            // The GUID suffix gives each test instance its own catalog.
            string catalog = "NAV2_" + System.Guid.NewGuid().ToString("N");
            sql.CreateCatalog(catalog, "SelnoTix.NavigationDatabase/schema/nav2.sql");
            // The other tables refer to point ids 1 to 8. The SIDSTARPartPathComposite,
            // AirwaySegment and SRS_RouteItems rows are inserted out of order, so the ordered
            // results asserted below must come from the rows' values and not from insertion order.
            sql.Execute(catalog,
                "INSERT INTO Point VALUES (1, 55.618, 12.656, 'EKDK', 'EKDK', 'EKCH', 'EK', '3', '', 'KASTRUP'), (2, 55.60, 12.64, 'EKDK', '', 'RW22R', 'EK', '3', '', 'RW22R')," +
                " (3, 55.55, 12.60, 'EKDK', '', 'CH001', 'EK', '3', '', ''), (4, 55.40, 12.40, 'EKDK', '', 'CH002', 'EK', '3', '', ''), (5, 55.10, 12.00, 'EKDK', '', 'LANGO', 'EK', '3', '', '')," +
                " (6, 55.59, 12.61, 'EKDK', '', 'KAS', 'EK', '3', '112.3', 'KASTRUP VOR'), (7, 55.57, 12.63, 'EKDK', '', 'KAS', 'EK', '3', '355', 'KASTRUP NDB'), (8, 56.00, 13.00, 'ESAA', '', 'ALS', 'ES', '4', '', '');" +
                "INSERT INTO Airport VALUES (1, 1, 'CPH', 1, 11811, 0, 17, 1); INSERT INTO Runway VALUES (1, 1, 2, 11811);" +
                "INSERT INTO VHFNavaid VALUES (1, 6, 1); INSERT INTO NDBNavaid VALUES (1, 7); INSERT INTO Waypoint VALUES (1, 3, 'C', 0), (2, 4, 'C', 0), (3, 5, 'C', 0), (4, 8, 'V', 0);" +
                "INSERT INTO SidStar VALUES (1, 1, 'LANGO1A', 1); INSERT INTO SIDSTARPart (Id, PartType, Runway) VALUES (1, 1, 'RW22R'), (2, 2, NULL); INSERT INTO SIDSTARComposite VALUES (1, 1), (1, 2);" +
                "INSERT INTO SIDSTARPoint (Id, Point, AltitudeType, Altitude, Altitude2) VALUES (1, 3, '', 0, 0), (2, 4, 'A', 5000, 0), (3, 5, '', 0, 0);" +
                "INSERT INTO SIDSTARPartPathComposite VALUES (1, 2, 2), (1, 1, 1), (2, 2, 1), (2, 3, 2);" +
                "INSERT INTO Airway VALUES (1, 'UL7'); INSERT INTO AirwaySegment VALUES (2, 1, 2, 5, 8, 0, 'FL245', 'FL460', 'FL245', 'E'), (1, 1, 1, 4, 5, 1, 'FL245', 'FL460', '', 'E');" +
                "INSERT INTO SRS VALUES (1, 'EKCH-ALS', 'APTAPT', 0, 0, '', 0); INSERT INTO SRS_RouteItems VALUES (1, 1, 2, 8), (2, 1, 1, 5);" +
                "INSERT INTO MetaInformation VALUES ('8.1.2');");
            _repo = new NavigationRepository(sql.ConnectionString(catalog));
        }

        [Fact]
        public void AirportWithRunwaysByIcaoCode()
        {
            var airport = _repo.Airports.Single(a => a.Identifier == "EKCH");
            Assert.Equal("CPH", airport.IATA);
            Assert.Equal("RW22R", airport.Runways.Single().Identifier);
            // Length is a unit value; In<Feet>() converts it for the comparison, to 3 decimals.
            Assert.Equal(11811, airport.Runways[0].Length.In<Feet>(), 3);
        }

        [Fact]
        public void NavaidsByIdentifierAndUnknownIdentifier()
        {
            var kas = _repo.GetAllWaypointsByIdentifier("KAS").ToList();
            // Points 6 and 7 share the identifier KAS. One is a VOR on 112.3 and the other an NDB,
            // and both come back typed by their navaid table.
            Assert.Equal(2, kas.Count);
            Assert.Contains(kas, p => p is EVHFNavaid vor && vor.FrequencyValue == 112.3);
            Assert.Contains(kas, p => p is ENDBNavaid);
            Assert.Empty(_repo.GetAllWaypointsByIdentifier("XXXXX"));
        }

        [Fact]
        public void SidWithItsPointsAndAirwaySegmentsInOrder()
        {
            var sid = _repo.GetSIDListForAirport("EKCH").Single();
            var runway = sid.RunwayConnections.Single();
            var path = sid.GetCompletePaths(runway).Single();
            Assert.Equal(new[] { "CH001", "CH002", "LANGO" }, path.Points.Select(p => p.Identifier));
            // Cut at the second point, the wrapper keeps CH001 and CH002, and its whole distance
            // must equal the intermediate distance to that point, to 6 decimals.
            var wrapper = new SidStarWrapper(sid, runway, path.Points[1]);
            Assert.Equal(new[] { "CH001", "CH002" }, wrapper.Path.Points.Select(p => p.Identifier));
            Assert.Equal(wrapper.Distance.In<NauticalMile>(), wrapper.GetIntermediateDistance(path.Points[1]).In<NauticalMile>(), 6);
            Assert.True(sid.CalculateLength(path, runway).In<NauticalMile>() > 30);

            var ul7 = _repo.Airways.Single(a => a.Identifier == "UL7");
            Assert.Equal(new[] { "CH002-LANGO", "LANGO-ALS" }, ul7.Segments.Select(s => s.ToString()));
            // Point 8, ALS, appears only in UL7's segments, so the lookup by that id names this
            // airway.
            Assert.Equal("UL7", _repo.GetAirwaysFromPointId(8));
        }

        [Fact]
        public void SqlReaderReadsDeparturePointsNextIdsAndVersion()
        {
            var reader = _repo.Reader;
            var departures = reader.LoadDeparturePointsForAllAirports();
            // Keyed by airport id 1 and then by SID name; 4 and 5 are the seeded ids of CH002 and
            // LANGO.
            Assert.Equal(new[] { 4, 5 }, departures[1]["LANGO1A"]);
            // The highest seeded point id is 8, so the next one is 9.
            Assert.Equal(9, reader.GetNextPointId());
            Assert.Equal("8.1.2", reader.GetProductionToolVersion());
            Assert.Equal(new[] { "LANGO", "ALS" }, _repo.SRSDataElements[1].SRSRouteItems.Select(i => i.Point.Identifier));
        }
    }
}
