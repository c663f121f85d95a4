/*
 * Reads border polygons from SQL and hands them out one at a time through events, so the caller
 * draws each shape as it arrives. Instance keeps one loader per border data set, and that data set
 * picks the SQL connection. DoDrawBorderFromSQL reads point rows sorted by polygon. It groups
 * consecutive rows with the same PolygonId into one shape and raises DrawBorderShape_Event for
 * each group. Status text is reported through FastRouting_Action_Event before and after the load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using SelnoTix.Legacy;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace Map
{
    public class BorderDataLoader
    {

        protected IBorderDataSet BorderDataSet;

        // some static/ factory code to ensure only one of each intance is running
        private static readonly Dictionary<IBorderDataSet, BorderDataLoader> m_Instances = new Dictionary<IBorderDataSet, BorderDataLoader>();

        // events we must declare before using
        public delegate void FastRouting_Action_EventEventHandler(string Action);
        /// <summary>
        /// Raised with "Loading Border" before the query and with "Border loaded." after the last
        /// shape has been raised.
        /// </summary>
        public event FastRouting_Action_EventEventHandler FastRouting_Action_Event;
        public delegate void DrawBorderShape_EventEventHandler(SelnoTix.Legacy.MapItems.clsBorderShape BorderShape);
        public event DrawBorderShape_EventEventHandler DrawBorderShape_Event;

        public bool BorderLoadInProgress;

        /// <summary>
        /// Protected, so outside code gets loaders through Instance.
        /// </summary>
        protected BorderDataLoader(IBorderDataSet BorderDataSet)
        {
            this.BorderDataSet = BorderDataSet;
        }

        /// <summary>
        /// Creates a loader the first time a data set is passed in and returns that same loader on
        /// every later call with an equal key.
        /// </summary>
        public static BorderDataLoader Instance(IBorderDataSet BorderDataSet)
        {
            if (!m_Instances.ContainsKey(BorderDataSet))
                m_Instances.Add(BorderDataSet, new BorderDataLoader(BorderDataSet));

            return m_Instances[BorderDataSet];
        }

        /// <summary>
        /// Does nothing when OrigBLPos is null. Otherwise it loads every polygon in the table.
        /// </summary>
        public void DoDrawBorderFromSQL(SelnoTix.Legacy.Navigation.clsPosition OrigBLPos, SelnoTix.Legacy.Navigation.clsPosition OrigTRPos)
        {
            try
            {
                if (OrigBLPos != null)
                {

                    FastRouting_Action_Event?.Invoke("Loading Border");

                    using (clsSQLConnection gSQLConnection = MSQLConnectionManager.Instance().GetBorderSQLConnection(BorderDataSet))
                    {
                        // The ORDER BY is required because grouping depends on rows of one polygon
                        // arriving together. Unsorted rows would split a polygon into several
                        // shapes.
                        string sqlCommand = "SELECT ChartPolygon.PolygonId, ChartPoint.Lat, ChartPoint.Lon " +

                            "FROM ChartPolygon INNER JOIN " +
                            "ChartPoint ON ChartPolygon.PolygonId = Chartpoint.PolygonId " +

                            "ORDER BY ChartPolygon.PolygonId, ChartPoint.PointId";
                        // -1 means no row has been read yet. Because of the PolygonId >= 0 test,
                        // the first row never closes a shape.
                        int PolygonId = -1;
                        clsBorderShape currentBorderShape;
                        using (SqlDataReader sqlReader = gSQLConnection.ExecuteReader(sqlCommand, System.Data.CommandBehavior.Default))
                        {
                            clsPosition clsCPPosition;
                            List<clsPosition> tempBorderShape = new List<clsPosition>();
                            // Column ordinals are looked up once, outside the loop.
                            int polygonIdOrdinal = sqlReader.GetOrdinal("PolygonId");
                            int LatOrdinal = sqlReader.GetOrdinal("Lat");
                            int LonOrdinal = sqlReader.GetOrdinal("Lon");
                            // Write the border data to the map.
                            while (sqlReader.Read())
                            {
                                clsCPPosition = new clsPosition(sqlReader.GetDouble(LatOrdinal), sqlReader.GetDouble(LonOrdinal));
                                // A changed id closes the previous shape. For example, with rows
                                // for ids 3, 3, 5, the two-point shape for id 3 is raised when the
                                // id 5 row arrives, and that row then starts a new list.
                                if (PolygonId >= 0 && PolygonId != sqlReader.GetInt32(polygonIdOrdinal))
                                {
                                    currentBorderShape = new clsBorderShape(tempBorderShape);
                                    DrawBorderShape_Event?.Invoke(currentBorderShape);
                                    tempBorderShape = new List<clsPosition>();
                                }

                                tempBorderShape.Add(clsCPPosition);

                                PolygonId = sqlReader.GetInt32(polygonIdOrdinal);

                            }
                            // The last group has no following row to close it, so it is raised
                            // here. If the query returns no rows, a shape with an empty list is
                            // still raised.
                            currentBorderShape = new clsBorderShape(tempBorderShape);
                            DrawBorderShape_Event?.Invoke(currentBorderShape);

                        }

                        FastRouting_Action_Event?.Invoke("Border loaded.");
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a connection or reader error, is rethrown with the
                // original exception kept as the inner exception.
                throw new Exception("FastRoutingDataLoader - clsMAP", ex);
            }
        }
    }
}
