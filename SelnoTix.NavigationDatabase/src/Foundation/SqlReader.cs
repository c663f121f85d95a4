/*
 * Reads navigation data from the SQL Server database behind ConnectionString. One method groups
 * the last point of each path part of type 1 and type 2 SidStar entries by airport and identifier.
 * Another loads route items and their points for SRS records that have none yet and hands each
 * item its parent record. The GetNext methods return a table's highest Id plus one. Each query
 * method opens and disposes its own connection, so no connection stays open between calls.
 */
namespace SelnoTix.NavigationDatabase.Foundation {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using SelnoTix.NavigationDatabase.Entity;
    using SelnoTix.NavigationDatabase.Interfaces;
    using Microsoft.SqlServer.Types;
    using Utility.ASErrorHandling;
    using Utility.ASGeometry.Coordinates;
    using Utility.ASUnits;

    public partial class SqlReader {
        /// <summary>
        /// Static logger shared by all SqlReader instances; only the debug messages of the id and
        /// departure-point methods use it.
        /// </summary>
        private static ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(SqlReader));

        /// <summary>
        /// Returns a map from airport id to SidStar identifier to the distinct ids of points that
        /// end a SidStar part. For example, rows (5, "ABC1A", 100), (5, "ABC1A", 101) and (5,
        /// "XYZ2B", 100) give {5: {"ABC1A": [100, 101], "XYZ2B": [100]}}.
        /// </summary>
        public Dictionary<int, Dictionary<string, List<int>>> LoadDeparturePointsForAllAirports() {
            Dictionary<int, Dictionary<string, List<int>>> resultList = new Dictionary<int, Dictionary<string, List<int>>>();

            m_Log.Debug("Importing departure points for all airports");

            string command = "SELECT DISTINCT SidStar.Airport As AirportId, SidStar.Identifier As SidStarIdentifier, Point.Id as PointId ";
            command += " FROM SidStar ";
            command += " INNER JOIN SIDSTARComposite ON SIDSTAR.Id = SIDSTARComposite.SIDSTAR ";
            command += "  INNER JOIN SIDSTARPart ON SIDSTARComposite.SIDSTARPart = SIDSTARPart.Id ";
            command += " INNER JOIN SIDSTARPartPathComposite ON SIDSTARPart.Id = SIDSTARPartPathComposite.SIDSTARPart ";
            command += " INNER JOIN SIDSTARPoint ON SIDSTARPartPathComposite.SIDSTARPoint = SIDSTARPoint.Id ";
            command += " INNER JOIN Point ON SIDSTARPoint.Point = Point.Id ";
            // The derived table finds the highest path Order for each SidStar and part; joining on
            // it keeps only each part's final point.
            command += " INNER JOIN (SELECT SidStar.Id AS SIDSTARId, SIDSTARPart.Id AS SIDSTARPartId, ";
            command += " MAX(SIDSTARPartPathComposite.[Order]) LastPointOrder ";
            command += " FROM SidStar ";
            command += " INNER JOIN SIDSTARComposite ON SIDSTAR.Id = SIDSTARComposite.SIDSTAR ";
            command += " INNER JOIN SIDSTARPart ON SIDSTARComposite.SIDSTARPart = SIDSTARPart.Id ";
            command += " INNER JOIN SIDSTARPartPathComposite ON SIDSTARPart.Id = SIDSTARPartPathComposite.SIDSTARPart ";
            command += " GROUP BY SidStar.Id, SIDSTARPart.Id) SIDSTARCompositeWithLastPointOrder ";
            command += " ON SidStar.Id = SIDSTARCompositeWithLastPointOrder.SIDSTARId AND ";
            command += " SIDSTARPartPathComposite.SIDSTARPart = SIDSTARCompositeWithLastPointOrder.SIDSTARPartId AND ";
            command += " SIDSTARPartPathComposite.[Order] = SIDSTARCompositeWithLastPointOrder.LastPointOrder ";
            command += " WHERE SIDSTAR.Type = 1 OR SIDSTAR.Type = 2 ";
            // This ordering lets the loop below detect a new airport or identifier by comparing
            // with the previous row. Without it, an airport could reappear later in the results
            // and Dictionary.Add would throw on the duplicate key.
            command += " ORDER BY SidStar.Airport, SidStar.Identifier, Point.Id ";

            int currentAirportId = -1;
            string currentIndentifier = string.Empty;

            using (SqlConnection myConnection = new SqlConnection(ConnectionString)) {
                using (SqlCommand myCommand = new SqlCommand(command, myConnection)) {
                    myConnection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.Default)) {
                        int airportIdIndex = myReader.GetOrdinal("AirportId");
                        int sidStarIdentifierIndex = myReader.GetOrdinal("SidStarIdentifier");
                        int pointIdIndex = myReader.GetOrdinal("PointId");

                        while (myReader.Read()) {
                            int airportId = myReader.GetInt32(airportIdIndex);

                            // The -1 check catches the first row; each later change of airport
                            // starts a new inner dictionary and resets identifier tracking.
                            if (currentAirportId == -1 || airportId != currentAirportId) {
                                resultList.Add(airportId, new Dictionary<string, List<int>>());
                                currentAirportId = airportId;
                                currentIndentifier = string.Empty;
                            }

                            // Interning lets the many rows that repeat one identifier share a
                            // single string instance.
                            string result = string.Intern(myReader.GetString(sidStarIdentifierIndex));
                            if (string.IsNullOrEmpty(currentIndentifier) || result != currentIndentifier) {
                                // The key check keeps an identifier already seen for this airport
                                // from being added a second time.
                                if (resultList.ContainsKey(airportId) && !resultList[airportId].ContainsKey(result)) {
                                    resultList[airportId].Add(result, new List<int>());
                                }

                                currentIndentifier = result;
                            }

                            int pointId = myReader.GetInt32(pointIdIndex);

                            // The Contains check keeps each point id once per identifier, at a
                            // cost linear in the list length.
                            if (resultList.ContainsKey(airportId) && resultList[airportId].ContainsKey(result) &&
                                !resultList[airportId][result].Contains(pointId)) {
                                resultList[airportId][result].Add(pointId);
                            }
                        }
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Fills route items only for SRS records whose SRSRouteItems is null or empty; records
        /// that already have items are left alone. Null or empty input returns at once.
        /// </summary>
        public void LoadSRSRouteItems(IEnumerable<ESRSData> srsDataCollection) {
            try {
                if (srsDataCollection == null || !srsDataCollection.Any()) {
                    return;
                }

                List<ESRSData> processList = srsDataCollection.Where(s => s.SRSRouteItems == null || !s.SRSRouteItems.Any()).ToList();
                if (!processList.Any()) {
                    return;
                }

                // processList is non-empty at this point, so the IN list built from it always
                // holds at least one id.
                var idList = GetSRSIdList(processList);
                using (var connection = new SqlConnection(ConnectionString)) {
                    connection.Open();
                    using (var command = new SqlCommand()) {
                        command.Connection = connection;
                        command.CommandText = "SELECT SRI.Id, SRI.SRSId, SRI.Number, SRI.PointId, ";
                        command.CommandText += " Point.Latitude, Point.Longitude, Point.FIR, Point.UIR, Point.Identifier, Point.ICAO, Point.MagneticVariation, Point.Frequency, Point.Name ";
                        command.CommandText += " FROM SRS_RouteItems SRI ";
                        command.CommandText += " INNER JOIN Point ON SRI.PointId = Point.Id ";
                        // The id list goes into the SQL text as it stands; it holds only integers
                        // produced by GetSRSIdList.
                        command.CommandText += string.Format(" WHERE SRI.SRSId IN ({0}) ", idList);
                        // Ordering by SRS id and then Number hands each record's items to
                        // SetSRSData in Number order.
                        command.CommandText += " ORDER BY SRI.SRSId, SRI.Number ";

                        using (var dataReader = command.ExecuteReader()) {
                            var idOrdinal = dataReader.GetOrdinal("Id");
                            var srsIdOrdinal = dataReader.GetOrdinal("SRSId");
                            var numberOrdinal = dataReader.GetOrdinal("Number");
                            var pointIdOrdinal = dataReader.GetOrdinal("PointId");
                            var latitudeOrdinal = dataReader.GetOrdinal("Latitude");
                            var longitudeOrdinal = dataReader.GetOrdinal("Longitude");
                            var firOrdinal = dataReader.GetOrdinal("FIR");
                            var uirOrdinal = dataReader.GetOrdinal("UIR");
                            var identifierOrdinal = dataReader.GetOrdinal("Identifier");
                            var icaoOrdinal = dataReader.GetOrdinal("ICAO");
                            var varOrdinal = dataReader.GetOrdinal("MagneticVariation");
                            var frequencyOrdinal = dataReader.GetOrdinal("Frequency");
                            var nameOrdinal = dataReader.GetOrdinal("Name");

                            while (dataReader.Read()) {
                                // Rows lacking an Id or SRSId are skipped. All other columns must
                                // be non-null, because the typed Get calls throw on DBNull.
                                if (!dataReader.IsDBNull(idOrdinal) && !dataReader.IsDBNull(srsIdOrdinal)) {
                                    var id = dataReader.GetInt32(idOrdinal);
                                    var srsId = dataReader.GetInt32(srsIdOrdinal);
                                    var number = dataReader.GetInt32(numberOrdinal);
                                    // Each row builds its own EPoint, so a point used by several
                                    // route items gets one instance per item; interning lets the
                                    // repeated FIR, UIR and other strings share storage.
                                    var point = new EPoint(
                                        dataReader.GetInt32(pointIdOrdinal),
                                        dataReader.GetDouble(latitudeOrdinal),
                                        dataReader.GetDouble(longitudeOrdinal),
                                        string.Intern(dataReader.GetString(firOrdinal)),
                                        string.Intern(dataReader.GetString(uirOrdinal)),
                                        string.Intern(dataReader.GetString(identifierOrdinal)),
                                        string.Intern(dataReader.GetString(icaoOrdinal)),
                                        string.Intern(dataReader.GetString(varOrdinal)),
                                        string.Intern(dataReader.GetString(frequencyOrdinal)),
                                        string.Intern(dataReader.GetString(nameOrdinal))
                                    );

                                    var newRouteItem = new ESRSRouteItem {
                                        Id = id,
                                        SRSId = srsId,
                                        Point = point,
                                        Number = number
                                    };

                                    // This is a linear search per row over the records being
                                    // processed; an item whose SRS is not found is created but
                                    // attached to nothing.
                                    var parentSrs = processList.FirstOrDefault(s => s.Id == srsId);
                                    if (parentSrs != null) {
                                        newRouteItem.SetSRSData(parentSrs);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception sqle) {
                // The exception is written to the console and rethrown with its original stack, so
                // callers still see the failure.
                Console.WriteLine(sqle.ToString());
                throw;
            }
        }

        /// <summary>
        /// Joins the ids with ", " in enumeration order, so ids 3, 8 and 15 give "3, 8, 15"; no
        /// input gives an empty string.
        /// </summary>
        private string GetSRSIdList(IEnumerable<ESRSData> srsDataList) {
            string result = string.Empty;
            foreach (var srsData in srsDataList) {
                if (string.IsNullOrEmpty(result)) {
                    result = srsData.Id.ToString();
                } else {
                    result = result + ", " + srsData.Id.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the highest SidStarPoint Id plus one, so 4711 gives 4712. On an empty table
        /// ExecuteScalar returns null and the int cast throws.
        /// </summary>
        public int GetNextSidStarPointId() {
            int result = 0;

            m_Log.Debug("Getting next SidStarPointId");

            string command = "SELECT TOP 1 Id FROM SidStarPoint ORDER BY Id DESC";

            using (SqlConnection myConnection = new SqlConnection(ConnectionString)) {
                myConnection.Open();

                using (SqlCommand myCommand = new SqlCommand(command, myConnection)) {
                    result = (int)myCommand.ExecuteScalar() + 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same highest-plus-one rule to the Airport table; the query only reads and
        /// does not reserve the id.
        /// </summary>
        public int GetNextAirportId() {
            int result = 0;

            m_Log.Debug("Getting next AirportId");

            string command = "SELECT TOP 1 Id FROM Airport ORDER BY Id DESC";

            using (SqlConnection myConnection = new SqlConnection(ConnectionString)) {
                myConnection.Open();

                using (SqlCommand myCommand = new SqlCommand(command, myConnection)) {
                    result = (int)myCommand.ExecuteScalar() + 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same rule to Point, so gaps below the highest Id are never reused.
        /// </summary>
        public int GetNextPointId() {
            int result = 0;

            m_Log.Debug("Getting next PointId");

            string command = "SELECT TOP 1 Id FROM Point ORDER BY Id DESC";

            using (SqlConnection myConnection = new SqlConnection(ConnectionString)) {
                myConnection.Open();

                using (SqlCommand myCommand = new SqlCommand(command, myConnection)) {
                    result = (int)myCommand.ExecuteScalar() + 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same rule to NDBNavaid, opening the connection just before the command runs.
        /// </summary>
        public int GetNextNDBNavaidId() {
            using (var connection = new SqlConnection(ConnectionString)) {
                using (var command = new SqlCommand()) {
                    command.Connection = connection;
                    command.CommandText = "SELECT Top 1 [Id] FROM NDBNavaid ORDER BY [Id] Desc";

                    connection.Open();

                    return (int)command.ExecuteScalar() + 1;
                }
            }
        }

        /// <summary>
        /// Applies the same rule to VHFNavaid.
        /// </summary>
        public int GetNextVHFNavaidId() {
            using (var connection = new SqlConnection(ConnectionString)) {
                using (var command = new SqlCommand()) {
                    command.Connection = connection;
                    command.CommandText = "SELECT Top 1 [Id] FROM VHFNavaid ORDER BY [Id] Desc";

                    connection.Open();

                    return (int)command.ExecuteScalar() + 1;
                }
            }
        }

        /// <summary>
        /// Applies the same rule to Waypoint.
        /// </summary>
        public int GetNextWaypointId() {
            using (var connection = new SqlConnection(ConnectionString)) {
                using (var command = new SqlCommand()) {
                    command.Connection = connection;
                    command.CommandText = "SELECT Top 1 [Id] FROM Waypoint ORDER BY [Id] Desc";

                    connection.Open();

                    return (int)command.ExecuteScalar() + 1;
                }
            }
        }

        /// <summary>
        /// Returns ProductionVersion from the first row the query yields; with no ORDER BY, the
        /// server decides which row comes first when there are several. A DBNull value converts to
        /// an empty string, while an empty table gives null and ToString throws.
        /// </summary>
        public string GetProductionToolVersion() {
            using (var connection = new SqlConnection(ConnectionString)) {
                using (var command = new SqlCommand()) {
                    command.Connection = connection;
                    command.CommandText = "SELECT Top 1 ProductionVersion FROM MetaInformation";

                    connection.Open();

                    return command.ExecuteScalar().ToString();
                }
            }
        }
    }
}
