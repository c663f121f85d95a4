/*
 * Partial of the map control that adds route items, user graphics and helper shapes to the map,
 * keeps the current cruise table in step as route points are added, zooms and pans the visible
 * extent, and draws the startup layers. Most methods read or write static state under
 * PPSData.FastroutingData: the SRS, SID/STAR closure, EROPS and user-graphics lists, the MapData
 * extent and projection, and the CruiseTableHandler. Drawing goes through the shared Image bitmap
 * and its Graphics object g, which LoadRubberbandBit recreates whenever it swaps the bitmap.
 * Nearly every method catches any exception and rethrows it wrapped in a new Exception whose
 * message names the location, so callers see the real cause as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
 
using System.Drawing.Drawing2D;
using System.Resources;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.MapItems;

using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;
using Microsoft.SqlServer.Server;

using System.Windows.Forms;



using PPSData.FastroutingData;
using PPSData;

using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.ASNAV;
using SelnoTix.NavigationDatabase;
using SelnoTix.NavigationDataManager;
using SelnoTix.NavigationDatabase.Interfaces;


using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {
        #region Current SRS

        /// <summary>
        /// Finds SRS routes that pass fromItem and later toItem, in that order, and lets
        /// GetSRSDataFromTo choose among them. Example: a route with points A, B, C matches from=A,
        /// to=C, but a route with points C, A does not. If either item is null the result is
        /// default, which is null for this reference type.
        /// </summary>
        private clsSRSData FindSRSInSRSList(clsMapItem fromItem, clsMapItem toItem)
        {
            try
            {
                if (fromItem == null | toItem == null)
                    return default;
                // Collects every route that qualifies; the query below keeps only routes holding a
                // point whose ID equals either item's Id, with null IDs compared as empty strings.
                var FromToSRSList = new List<clsSRSData>();
                bool SRSFound = false;
                //Search in relevant SRSLists for fromItem and toItem
                List<clsSRSData> RelevantSRSList = PPSData.FastroutingData.DataLists.SRSList
                                .Where(s => ((s is object) && s.SRSPoints is object && s.SRSPoints.Any(p => p is object && ((p.ID ?? "") == (fromItem.Id ?? "") || (p.ID ?? "") == (toItem.Id ?? "")))))
                                .ToList();
                // SRSFound is set once the from point has been seen in this route, so the to point
                // only counts when it comes after it.
                foreach (clsSRSData SRS in RelevantSRSList)
                {
                    foreach (var srsPoint in SRS.SRSPoints)
                    {
                        if (CompareItems(srsPoint, fromItem))
                            SRSFound = true;
                        // A point that also matches fromItem is not taken as the destination, so a
                        // from point that also matches toItem cannot complete the pair by itself.
                        if (SRSFound && CompareItems(srsPoint, toItem) && !CompareItems(srsPoint, fromItem))
                        {
                            FromToSRSList.Add(SRS);
                            // Stops scanning this route after the first match, so each route is
                            // added at most once.
                            break;
                        }
                    }

                    // Reset so a from point seen in one route does not carry over into the next
                    // route.
                    SRSFound = false;
                }
                return GetSRSDataFromTo(FromToSRSList, fromItem, toItem);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Returns the first SRS in the in-memory list with this SRSId. If none matches, it asks
        /// NAVDataHelperInstance for the route, and that result is returned without being added to
        /// the list.
        /// </summary>
        private clsSRSData FindSRSInSRSList(int SRSId)
        {
            try
            {
                clsSRSData SRS;
                foreach (clsSRSData SRS_loopVariable in PPSData.FastroutingData.DataLists.SRSList)
                {
                    SRS = SRS_loopVariable;
                    if (SRS.SRSId == SRSId)
                        return SRS;
                }

                SRS = NAVDataHelperInstance.GetSRSItemById(SRSId);
                return SRS;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
        #endregion
        #region Current SIDSTAR
        /// <summary>
        /// Loads the SID/STAR closure list only while the shared list is empty. Once it is filled,
        /// later calls leave it unchanged, even for a different ADEP or DEST.
        /// </summary>
        public void LoadSIDSTARAvlb(clsAPT ADEP, clsAPT DEST)
        {
            // MapProcess times the load; its text is raised through Map_Action once before and
            // once after the file load.
            var MP = new MapProcess();
            try
            {
                if ((PPSData.FastroutingData.DataLists.SIDSTARCSVList.Count == 0))
                {
                    MP.Start("Loading SID/STAR Closure list");
                    Map_Action?.Invoke(MP.ToString());
                    // The loaded list replaces the shared SIDSTARCSVList.
                    PPSData.FastroutingData.DataLists.SIDSTARCSVList = PPSData.FastroutingData.FileData.LoadSIDSTARAvlb(m_CurrentUser, ADEP, DEST);
                    MP.Stop("SID/STAR Closure list loaded.");
                    Map_Action?.Invoke(MP.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - LoadSIDSTARAvlb", ex);
            }
        }
        #endregion
        #region OceanicStuffz

        #region Public
        /// <summary>
        /// Reloads every SRS source on each call before searching: standard SRS, RAD, then NAT
        /// (cleared first), AUSOTS and PACOTS. The result is true only when a route starts at this
        /// point, meaning its first point has the same id and an equal position. A match further
        /// along a route gives false.
        /// </summary>
        public bool IsPointOnSRS(string PtId, clsPosition Pos)
        {
            try
            {
                LoadSRS();
                LoadRADSRS();
                ClearNATSRS();
                LoadNAT();
                LoadAUSOTS();
                LoadPACOTS();
                foreach (clsSRSData SRS in PPSData.FastroutingData.DataLists.SRSList)
                {
                    if ((SRS.FirstPointId() ?? "") == (PtId ?? "") && SRS.SRSPoints[0].Position.Equals(Pos))
                        return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - IsPointOnSRS", ex);
            }
        }
        /// <summary>
        /// The helper takes the point id before the airport id, the reverse of this method's
        /// parameter order; null is passed as its third argument.
        /// </summary>
        public clsSidData GetLongestSID(string ADEPId, string PtId)
        {
            try
            {

                return NAVDataHelperInstance.GetLongestSID(PtId, ADEPId, null);
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - GetLongestSID", ex);
            }
        }

        /// <summary>
        /// No try/catch, so exceptions from the helper reach the caller unwrapped. The helper takes
        /// the SID id before the airport id.
        /// </summary>
        public clsSidData GetSIDFromId(string airportId, string sidId)
        {
            return NAVDataHelperInstance.GetSIDDataFromId(sidId, airportId);
        }

        /// <summary>
        /// Same argument swap as GetLongestSID, with true and null passed as the helper's last two
        /// arguments.
        /// </summary>
        public clsStarData GetLongestSTAR(string DESTId, string PtId)
        {
            try
            {

                return NAVDataHelperInstance.GetLongestSTAR(PtId, DESTId, true, null);
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - GetLongestSTAR", ex);
            }
        }
        /// <summary>
        /// No try/catch, so helper exceptions are not wrapped. The STAR id is passed before the
        /// airport id.
        /// </summary>
        public clsStarData GetSTARFromId(string airportId, string starId)
        {
            return NAVDataHelperInstance.GetSTARDataFromId(starId, airportId);
        }
        #endregion
        #endregion

        #region "Public"

        /// <summary>
        /// Wraps the positions in a border-shape map item and draws it right away on the current
        /// image.
        /// </summary>
        public void NewBorderShape(List<clsPosition> Positions, string Id)
        {
            try
            {
                DrawBorderShape(new clsMapItem(new clsBorderShape(Positions)));
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws a great-circle line between the two positions using the line's default color.
        /// </summary>
        public void NewGreatCircleLine(clsPosition StartPosition, clsPosition EndPosition, string Id)
        {
            DrawGreatCircleLine(new clsMapItem(new clsGreatCircleLine(StartPosition, EndPosition, Id)));
        }

        /// <summary>
        /// Same as the previous overload, but passes the given color to the line.
        /// </summary>
        public void NewGreatCircleLine(clsPosition StartPosition, clsPosition EndPosition, string Id, Color Color)
        {
            DrawGreatCircleLine(new clsMapItem(new clsGreatCircleLine(StartPosition, EndPosition, Id, Color)));
        }

        /// <summary>
        /// Draws a temporary rubberband line; SaveRubberbandBit and LoadRubberbandBit let the image
        /// be restored around it.
        /// </summary>
        public void NewRubberbandLine(clsPosition StartPosition, clsPosition EndPosition, string Id)
        {
            DrawRubberbandLine(new clsMapItem(new clsRubberbandLine(StartPosition, EndPosition, Id)));
        }

        /// <summary>
        /// Saves a cloned snapshot of the current image, so later drawing on Image does not alter
        /// the saved copy.
        /// </summary>
        public void SaveRubberbandBit()
        {
            try
            {
                _RubberbandBit = (Bitmap)Image.Clone();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// After this, LoadRubberbandBit restores a blank map-sized bitmap instead of a snapshot.
        /// </summary>
        public void ClearRubberbandBit()
        {
            try
            {
                _RubberbandBit = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Restores the image from the rubberband snapshot, or from a new blank bitmap of MapWidth
        /// by MapHeight when none is saved. The snapshot itself is cloned, so it stays reusable for
        /// repeated restores while a rubberband line is dragged.
        /// </summary>
        public void LoadRubberbandBit()
        {
            try
            {
                var OldImage = Image;
                // The old Graphics must be released before Image is replaced, because it draws
                // onto the old bitmap.
                g?.Dispose();
                if (_RubberbandBit is null)
                {
                    Image = new Bitmap(PPSData.FastroutingData.MapData.MapWidth, PPSData.FastroutingData.MapData.MapHeight);
                }
                else
                {
                    Image = (Bitmap)_RubberbandBit.Clone();
                }


                // g is rebuilt on the new bitmap. The old bitmap is disposed only after that, so
                // no live Graphics still refers to it.
                g = Graphics.FromImage(Image);
                OldImage?.Dispose();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Uses the airway route-line color and always runs the cruise-table check.
        /// </summary>
        public void NewRouteLine(clsRouteObjects Objects, clsPosition FromPosition, clsMapItem ToItem, bool PerformDistanceCalculation)
        {
            NewRouteLine(Objects, FromPosition, ToItem, Colors.RouteLineAWYColor, true, PerformDistanceCalculation);
        }

        /// <summary>
        /// Appends ToItem to the route unless it repeats the last route object. After adding, it
        /// raises Map_RouteObjectAdded and passes any flight-level or cruise-table change made by
        /// the check on to the handler and to listeners.
        /// </summary>
        public void NewRouteLine(clsRouteObjects RouteObjects, clsPosition FromPosition, clsMapItem ToItem, Color Color, bool CheckCruiseTables, bool PerformDistanceCalculation)
        {
            try
            {
                var NewMapItem = ToItem;
                if (ToItem is object)
                    s_Log.DebugFormat("NewRouteLine - ToItem: {0}", NewMapItem.Id);
                NewMapItem.RouteColor = Color;
                if (RouteObjects.Items != null && RouteObjects.Items.Count > 0)
                {
                    // Takes the last route object, which the duplicate test below compares with
                    // the new item.
                    var lastObj = RouteObjects.Items[RouteObjects.Count() - 1];

                    if (lastObj.Type != MapItemType.DctRWY)
                    {
                        // A repeat means the same id and a great-circle distance below 1 in
                        // GCDistanceTo's units. A DctRWY last item is never treated as a repeat.
                        if ((lastObj.Id ?? "") == (ToItem.Id ?? "") && lastObj.Position.GCDistanceTo(ToItem.Position) < 1d)
                        {
                            return;
                        }
                    }
                }


                // Runs before the item is added and before the event fires, so ChangeFL,
                // Flightlevel and CurrentCruiseTable are already set when listeners see the item.
                if (CheckCruiseTables == true)
                    DoCheckCruiseTables(NewMapItem);

                if (NewMapItem is null)
                    return;
                s_Log.DebugFormat("Adding RouteObject: {0}", NewMapItem.Id);
                RouteObjects.Add(NewMapItem);


                // Recomputes the whole route distance. Callers adding many points can pass false
                // and calculate once at the end.
                if (PerformDistanceCalculation == true)
                    RouteDistance = (CalcRouteDistance(RouteObjects));
                s_Log.DebugFormat("RouteObject: {0} added - raising Map_RouteObjectAdded event", NewMapItem.Id);
                Map_RouteObjectAdded?.Invoke(NewMapItem);
                if (NewMapItem.ChangeFL)
                {
                    // Marks the cruise tables as changed before Map_ChangeFL is raised with the
                    // item's new flight level.
                    PPSData.CruiseTableHandler.CruiseTableChanged = true;
                    Map_ChangeFL?.Invoke(NewMapItem.Flightlevel, true, false, false);


                }

                // An empty CurrentCruiseTable on the item leaves the handler's current table as it
                // was.
                if (!string.IsNullOrEmpty(NewMapItem.CurrentCruiseTable))
                {
                    PPSData.CruiseTableHandler.CurrentCruiseTable = NewMapItem.CurrentCruiseTable;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Decides whether adding MI switches cruise tables and, if so, sets MI.Flightlevel and
        /// MI.ChangeFL. The checked point is the last point for a SID, the first point for a STAR,
        /// and the item's own Id otherwise. Its cruise-table list is then compared with
        /// CruiseTableHandler.CurrentCruiseTableList.
        /// </summary>
        public void DoCheckCruiseTables(clsMapItem MI)
        {
            string NavId;
            string CurrentCruiseTable = "";
            var CruiseTableList = new List<string>();
            try
            {
                if (MI.Type == MapItemType.SID)
                {
                    NavId = ((clsSidData)MI.Item).LastPoint().ID;
                }
                else if (MI.Type == MapItemType.STAR)
                {
                    NavId = ((clsStarData)MI.Item).FirstPoint().ID;
                }
                else
                {
                    NavId = MI.Id;
                }

                // For navigation points, the cruise tables of airway segments at this point are
                // registered first.
                if (MI.Item is clsNAVItem)
                {
                    UpdateCruiseTableListForNavItem(NavId, ((clsNAVItem)MI.Item).Awy);
                    // A null RVSMEnEx counts as an empty string, which is not "0", so it also
                    // takes this branch. CurrentCruiseTable still holds its initial empty string
                    // at this point.
                    if ((((clsNAVItem)MI.Item).RVSMEnEx ?? "") != "0")
                    {
                        MI.Flightlevel = PPSData.FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(PPSData.FastroutingData.StartData.FlightLevel, CurrentCruiseTable);
                        MI.ChangeFL = true;
                    }
                }

                // An empty result leaves every state unchanged.
                CruiseTableList = PPSData.FastroutingData.RouteData.GetCruiseTableListForNavId(NavId);
                if (CruiseTableList.Count == 0)
                    // No cruisetable for item
                    ;
                else if (CruiseTableList.Count == 1)
                {
                    // The item has only one cruisetable
                    if (PPSData.CruiseTableHandler.CurrentCruiseTableList.Count == 0)
                    {
                        // The first table ever seen starts the current list without changing the
                        // flight level.
                        PPSData.CruiseTableHandler.CurrentCruiseTableList.Add(CruiseTableList[0]);
                    }
                    else if (!PPSData.CruiseTableHandler.CurrentCruiseTableList.Contains(CruiseTableList[0]))
                    {
                        // Switches tables when the item's single table is not current. Example:
                        // current list ["A"] and the item has ["B"]: the flight level becomes the
                        // nearest one to the start level in table B, and the list becomes ["B"].
                        // If the item has ["A"], nothing changes.
                        CurrentCruiseTable = CruiseTableList[0];
                        MI.Flightlevel = PPSData.FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(PPSData.FastroutingData.StartData.FlightLevel, CurrentCruiseTable);
                        MI.ChangeFL = true;
                        PPSData.CruiseTableHandler.CurrentCruiseTableList.Clear();
                        PPSData.CruiseTableHandler.CurrentCruiseTableList.Add(CurrentCruiseTable);
                    }
                }
                else if (CruiseTableList.Count > 1)
                {
                    // The item has more than one cruisetable
                    if (PPSData.CruiseTableHandler.CurrentCruiseTableList.Count == 0)
                    {
                        // With no current list, only the first of the item's tables is recorded,
                        // and the flight level is left as it is.
                        CurrentCruiseTable = CruiseTableList[0];
                        PPSData.CruiseTableHandler.CurrentCruiseTableList.Add(CurrentCruiseTable);
                    }
                    else
                    {
                        // The first of the item's tables that is not current triggers a switch,
                        // and the current list then holds all of the item's tables. Example:
                        // current ["A"] and the item has ["A","C"]: the switch is to C and the
                        // list becomes ["A","C"]. If every table is already current, nothing
                        // changes.
                        foreach (string item in CruiseTableList)
                        {
                            if (!PPSData.CruiseTableHandler.CurrentCruiseTableList.Contains(item))
                            {
                                CurrentCruiseTable = item;
                                MI.Flightlevel = PPSData.FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(PPSData.FastroutingData.StartData.FlightLevel, CurrentCruiseTable);
                                MI.ChangeFL = true;
                                PPSData.CruiseTableHandler.CurrentCruiseTableList.Clear();
                                PPSData.CruiseTableHandler.CurrentCruiseTableList.AddRange(CruiseTableList);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Splits the airway string on "/" and drops empty parts, so "/UL9/UN80/" yields UL9 and
        /// UN80. Each airway is looked up at the start flight level with the TACAN-route setting,
        /// and NavId is passed for both FIR id arguments. Every segment whose PtId equals NavId
        /// hands its cruise table to AddAwySegmentToCruiseTable. A null Awys fails at Split and is
        /// rethrown wrapped.
        /// </summary>
        public void UpdateCruiseTableListForNavItem(string NavId, string Awys)
        {
            try
            {
                // Check each airway the navigation item is on
                foreach (string AwyId in Awys.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrEmpty(AwyId))
                    {
                        string FIRId = NavId;
                        string AirwayFIRID = NavId;
                        clsAirWay Airway = NavigationDataHelperInstance.FindAWY(AwyId, FIRId, AirwayFIRID, PPSData.FastroutingData.StartData.FlightLevel, PPSData.FastroutingData.StartData.LoadTacanRoutes);
                        if (Airway is object)
                        {
                            foreach (clsAirWaySegment Segment in Airway.AwySegments)
                            {
                                if ((Segment.PtId ?? "") == (NavId ?? ""))
                                {
                                    // Add segment into list if segment has cruisetable
                                    AddAwySegmentToCruiseTable(Segment.CruiseTable, NavId);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws a zoom cross marker at the position.
        /// </summary>
        public void NewZoomCross(clsPosition Position, string Id)
        {
            try
            {
                DrawZoomCross(new clsMapItem(new clsZoomCross(Position)));
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Creates a bulls-eye user graphic with id "BULLSEYE" plus the counter value, for example
        /// "BULLSEYE3" for a counter of 3. It is stored in the shared UserGraphics list so it
        /// persists with the other user graphics, then drawn, and the control is refreshed.
        /// </summary>
        public void NewBullsEye(clsPosition Position, string Id)
        {
            try
            {
                clsUserGraphics UserGraphics = new clsUserGraphics();
                UserGraphics.Type = "BULLSEYE";
                UserGraphics.Id = "BULLSEYE" + PPSData.FastroutingData.UserGraphics.BullsEyeCounter().ToString();
                UserGraphics.Position = Position;
                PPSData.FastroutingData.DataLists.UserGraphics.Add(UserGraphics);
                DrawBullsEye(UserGraphics);
                Refresh();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws the stay item, appends it and raises Map_RouteObjectAdded. Unlike NewRouteLine,
        /// there is no repeat check, cruise-table check or distance recalculation.
        /// </summary>
        public void NewStayItem(clsRouteObjects Objects, clsMapItem MI)
        {
            try
            {
                DrawStayItem(MI);
                Objects.Add(MI);
                Map_RouteObjectAdded?.Invoke(MI);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Draws a route point marker at the position.
        /// </summary>
        public void NewRoutePoint(clsPosition Position, string Id)
        {
            try
            {
                DrawRoutePoint(new clsMapItem(new clsRoutePoint(Position)));
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }



        /// <summary>
        /// ZoomInProgress is set only while Initialize redraws for the new corners. The finally
        /// block clears it even when Initialize throws.
        /// </summary>
        public void Zoom(clsPosition Pos1, clsPosition Pos2)
        {
            try
            {
                PPSData.FastroutingData.MapData.ZoomInProgress = true;
                Initialize(Pos1, Pos2);
                return;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
            finally
            {
                PPSData.FastroutingData.MapData.ZoomInProgress = false;
            }
        }

        /// <summary>
        /// ZoomFaktor is a percentage of LatGrader, and each latitude edge moves by half of it,
        /// bottom up and top down; results are clamped to ±90. Example: LatGrader 40 and ZoomFaktor
        /// 50 give 40 × 0.25 = 10, so bottom 30 becomes 40 and top 70 becomes 60. A negative factor
        /// widens the view. Zero keeps the current corners, resets the scale and redraws.
        /// </summary>
        public void Zoom(int ZoomFaktor)
        {
            try
            {
                float NewLatitudeBottomLeft;
                float NewLatitudeTopRight;
                float NewLongitudeLeft;
                float NewLongitudeRight;
                if (!(ZoomFaktor == 0))
                {
                    PPSData.FastroutingData.MapData.ZoomInProgress = true;
                    NewLatitudeBottomLeft = (float)(PPSData.FastroutingData.MapData.BottomLeftPosition.Latitude + (PPSData.FastroutingData.MapData.LatGrader * (ZoomFaktor / 100d / 2d)));
                    if (NewLatitudeBottomLeft > 90f)
                        NewLatitudeBottomLeft = 90f;
                    else if (NewLatitudeBottomLeft < -90f)
                        NewLatitudeBottomLeft = -90f;
                    // Extent not crossing the date line: the centre longitude is the plain
                    // average, so -20 and 40 give 10.
                    if (PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude < PPSData.FastroutingData.MapData.TopRightPosition.Longitude)
                    {
                        NewLongitudeRight = (float)((PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude + PPSData.FastroutingData.MapData.TopRightPosition.Longitude) / 2f);
                    }
                    else if (PPSData.FastroutingData.MapData.TopRightPosition.Longitude < 0f)
                    {
                        // Extent crossing the date line with a negative right edge: the centre is
                        // found from the widths on each side of 180. Example: BL 160 and TR -170
                        // give sides 20 and 10, so the centre is 180 - (20 - 10) / 2 = 175.
                        if (180f - PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude > 180f + PPSData.FastroutingData.MapData.TopRightPosition.Longitude)
                        {
                            NewLongitudeRight = (float)(180f - (180f - PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude - (180f + PPSData.FastroutingData.MapData.TopRightPosition.Longitude)) / 2f);
                        }
                        else
                        {
                            NewLongitudeRight = (float)(-(180f - (180f + PPSData.FastroutingData.MapData.TopRightPosition.Longitude - (180f - PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude)) / 2f));
                        }
                    }
                    else
                    {
                        // Left edge not below the right edge but the right edge is non-negative:
                        // the plain average is used.
                        NewLongitudeRight = (float)((PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude + PPSData.FastroutingData.MapData.TopRightPosition.Longitude) / 2f);
                    }

                    NewLatitudeTopRight = (float)(PPSData.FastroutingData.MapData.TopRightPosition.Latitude - (PPSData.FastroutingData.MapData.LatGrader * (ZoomFaktor / 100d / 2d)));
                    if (NewLatitudeTopRight > 90f)
                        NewLatitudeTopRight = 90f;
                    else if (NewLatitudeTopRight < -90f)
                        NewLatitudeTopRight = -90f;
                    NewLongitudeLeft = NewLongitudeRight;
                    clsPosition NewPositionBottomLeft = new clsPosition(NewLatitudeBottomLeft, NewLongitudeRight);
                    clsPosition NewPositionTopRight = new clsPosition(NewLatitudeTopRight, NewLongitudeLeft);
                    Initialize(NewPositionBottomLeft, NewPositionTopRight);
                }
                else
                {
                    // SetScale is run on the unchanged corners, and Initialize without arguments
                    // redraws from MapData.
                    PPSData.FastroutingData.MapData.SetScale(PPSData.FastroutingData.MapData.BottomLeftPosition, PPSData.FastroutingData.MapData.TopRightPosition, true);
                    Initialize();
                }

                return;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
            finally
            {
                PPSData.FastroutingData.MapData.ZoomInProgress = false;
            }
        }

        /// <summary>
        /// Pans the extent by Degrees. Up and Down shift both latitudes, but a move past a pole
        /// pins that edge to ±90 and keeps the height. Example: top 80, bottom 40 and Up 20 give
        /// 100 &gt; 90, so top becomes 90 and bottom 50. Left and Right shift both longitudes with
        /// no wrapping or clamping. The new corners are written to MapData before Initialize
        /// redraws.
        /// </summary>
        public void MoveMap(MapDirection Direction, double Degrees)
        {
            double NewLatitudeBottomLeft;
            double NewLatitudeTopRight;
            double NewLongitudeLeft;
            double NewLongitudeRight;
            try
            {
                NewLatitudeBottomLeft = PPSData.FastroutingData.MapData.BottomLeftPosition.Latitude;
                NewLongitudeLeft = PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude;
                NewLatitudeTopRight = PPSData.FastroutingData.MapData.TopRightPosition.Latitude;
                NewLongitudeRight = PPSData.FastroutingData.MapData.TopRightPosition.Longitude;
                switch (Direction)
                {
                    case MapDirection.Up:
                        {
                            if (NewLatitudeTopRight + Degrees <= 90d)
                            {
                                NewLatitudeBottomLeft += Degrees;
                                NewLatitudeTopRight += Degrees;
                            }
                            else
                            {
                                double Lotd = NewLatitudeTopRight - NewLatitudeBottomLeft;
                                NewLatitudeTopRight = 90d;
                                NewLatitudeBottomLeft = NewLatitudeTopRight - Lotd;
                            }

                            break;
                        }

                    case MapDirection.Right:
                        {
                            NewLongitudeLeft += Degrees;
                            NewLongitudeRight += Degrees;
                            break;
                        }

                    case MapDirection.Down:
                        {
                            if (NewLatitudeBottomLeft - Degrees >= -90d)
                            {
                                NewLatitudeBottomLeft -= Degrees;
                                NewLatitudeTopRight -= Degrees;
                            }
                            else
                            {
                                double Lotd = NewLatitudeTopRight - NewLatitudeBottomLeft;
                                NewLatitudeBottomLeft = -90d;
                                NewLatitudeTopRight = NewLatitudeBottomLeft + Lotd;
                            }

                            break;
                        }

                    case MapDirection.Left:
                        {
                            NewLongitudeLeft -= Degrees;
                            NewLongitudeRight -= Degrees;
                            break;
                        }
                }

                PPSData.FastroutingData.MapData.BottomLeftPosition = new clsPosition(NewLatitudeBottomLeft, NewLongitudeLeft);
                PPSData.FastroutingData.MapData.TopRightPosition = new clsPosition(NewLatitudeTopRight, NewLongitudeRight);

                Initialize();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }


        /// <summary>
        /// Projects the position to map pixels and tests it against each EROPS region, so the
        /// result depends on the current projection. It returns true at the first region that
        /// contains it, and false when the list is empty.
        /// </summary>
        public bool InsideErops(clsPosition Pos)
        {
            clsMapPoint MP;
            bool Inside = false;

            try
            {
                MP = PPSData.FastroutingData.MapData.NewMapPoint(Pos);
                foreach (var Item in PPSData.FastroutingData.DataLists.EropsRegions)
                {
                    if (Item.IsVisible((float)MP.x, (float)MP.y))
                    {
                        Inside = true;
                        break;
                    }
                }

                return Inside;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Rebuilds the map in a fixed order: grid, wind positions, startup, then the database
        /// layers. Where names the step that failed in the wrapped message, for example "Map -
        /// clsMap - DrawFromSQL". Loading is cleared only when every step succeeds.
        /// </summary>
        public void UpdateMap(clsRouteObjects RouteObjects)
        {
            string Where = null;

            try
            {
                Where = "CreateGrid";
                CreateGrid();

                Where = "CreateWindPositions";
                CreateWindPositions();
                Where = "CreateStartup";
                CreateStartup();

                Where = "DrawFromSQL";
                DrawFromSQL(RouteObjects);
                Loading = false;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap - " + Where, ex);
            }
        }

        private void DrawFromSQL(clsRouteObjects RouteObjects)
        {
            try
            {
                // True unless the mode is PriceCalc and PriceCalcMode is also true, so navigation
                // points and user waypoints are skipped only in that combined price-calculation
                // case.
                if (PPSData.FastroutingData.StartData.StartUpMode != FastroutingMode.PriceCalc | PPSData.FastroutingData.StartData.PriceCalcMode != true)
                {
                    DrawNAVFromSQL(RouteObjects);
                    DrawUDWPFromFile();
                }

                // Airways are drawn only in Fastdraw mode (all of them, or only those between ADEP
                // and DEST) and in Airway mode.
                if (PPSData.FastroutingData.StartData.StartUpMode == FastroutingMode.Fastdraw)
                {
                    // Draw the airway between ADEP and DEST
                    if (LoadAllAirWays is true)
                    {
                        DrawAWYFromSQL();
                    }
                    else
                    {
                        DrawDepDestAWYFromSQL();
                    }
                }
                else if (PPSData.FastroutingData.StartData.StartUpMode == FastroutingMode.Airway)
                {
                    // Draw the airway with the given id
                    if (PPSData.FastroutingData.StartData.AirwayMainId >= 0)
                    {
                        // A non-negative AirwayMainId selects the airway by main id; otherwise the
                        // airway id is wrapped in slashes, so "UL9" becomes "/UL9/".
                        DrawAWYByMainIdFromSQL(PPSData.FastroutingData.StartData.AirwayMainId);
                    }
                    else
                    {
                        DrawAWYFromSQL("/" + PPSData.FastroutingData.StartData.AirwayId + "/");
                    }
                }

                if (PPSData.FastroutingData.StartData.StartUpMode != FastroutingMode.PriceCalc | PPSData.FastroutingData.StartData.PriceCalcMode != true)
                {
                    // SID, departure points, STAR and arrival points follow the same
                    // price-calculation rule as the navigation points above.
                    DrawSIDFromSQL();
                    DrawDepPointsFromSQL();
                    DrawSTARFromSQL();
                    DrawArrPointsFromSQL();
                }

                // LoadAllApts takes priority over the price-calculation airports and route, and
                // DrawDepDestAlt is used when neither applies.
                if (LoadAllApts)
                {
                    DrawAPTFromSQL();
                }
                else if (PPSData.FastroutingData.StartData.StartUpMode == FastroutingMode.PriceCalc && PPSData.FastroutingData.StartData.PriceCalcMode == true)
                {
                    DrawPriceCalcApts();
                    DrawPriceCalcRoute();
                }
                else
                {
                    DrawDepDestAlt();
                }

                if (ViewHandler.DrawPAXInfo)
                {
                    DrawPAXInfoFromSQL();
                }

                // FIRs, restricted areas, volcanic ash areas and no-fly zones are drawn in every
                // mode, after all other layers.
                DrawFIRFromSQL();
                DrawRestrAreasFromSQL();
                DrawVulcAshAreasFromSQL();
                DrawNFZFromFile();
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Airports are shown when they are ADEP, DEST, a set ALT1 or ALT2, or when LoadAllApts is
        /// true; null ids compare as empty strings. Other items are shown only when they wrap a
        /// clsNAVItem, and everything else gets false. Where records the last check reached for the
        /// wrapped exception message.
        /// </summary>
        public bool ShowItem(clsMapItem Item)
        {
            string Where = null;
            try
            {
                if (Item.Type == MapItemType.APT)
                {
                    Where = "Item.Type = APT";
                    // Always show depature and destination airports
                    if ((Item.Id ?? "") == (PPSData.FastroutingData.StartData.ADEP.Id ?? "") || (Item.Id ?? "") == (PPSData.FastroutingData.StartData.DEST.Id ?? ""))
                    {
                        Where = "Item.Id = FastroutingData.Startdata.ADEP.ID Or Item.Id = FastroutingData.Startdata.DEST.ID";
                        return true;
                    }

                    if (PPSData.FastroutingData.StartData.ALT1 != null)
                    {
                        if ((Item.Id ?? "") == (PPSData.FastroutingData.StartData.ALT1.Id ?? ""))
                        {
                            Where = "Not FastroutingData.Startdata.ALT1 Is Nothing AndAlso Item.Id = FastroutingData.Startdata.ALT1.ID";
                            return true;
                        }
                    }

                    if (PPSData.FastroutingData.StartData.ALT2 != null)
                    {
                        if ((Item.Id ?? "") == (PPSData.FastroutingData.StartData.ALT2.Id ?? ""))
                        {
                            Where = "Not FastroutingData.Startdata.ALT2 Is Nothing AndAlso Item.Id = FastroutingData.Startdata.ALT2.ID";
                            return true;
                        }
                    }

                    if (LoadAllApts == true)
                    {
                        Where = "Me.LoadAllApts";
                        return true;
                    }

                    // Conditions not fulfilled
                    Where = "ELSE";
                    return false;
                }
                // Not APT
                else if (Item.Item is clsNAVItem)
                {
                    return true;                   // Always show navigation points
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP - " + Where, ex);
            }

            return false;
        }

        /// <summary>
        /// Dispatches by shape type to the matching draw method and returns that method's result.
        /// Map labels are further split by upper-cased SubType: "ADEP", "DEST", "ALT1" or "ALT2",
        /// and "APT". A type or SubType that matches no branch returns false without drawing.
        /// </summary>
        private bool DrawMapShape(clsMapShape MapShape)
        {
            try
            {
                if (MapShape.Type == MapItemType.ETOPS)
                {
                    return DrawETOPSMapShape(MapShape);
                }
                else if (MapShape.Type == MapItemType.APT)
                {
                    return DrawAptMapShape(MapShape);
                }
                else if (MapShape.Type == MapItemType.ASTAT || MapShape.Type == MapItemType.ESTAT || MapShape.Type == MapItemType.LVTP || MapShape.Type == MapItemType.DMETACPoint || MapShape.Type == MapItemType.NAV || MapShape.Type == MapItemType.NAVTACAN || MapShape.Type == MapItemType.VOR || MapShape.Type == MapItemType.DMETACPoint)
                {
                    return DrawNAVMapShape(MapShape);
                }
                else if (MapShape.Type == MapItemType.STAR || MapShape.Type == MapItemType.SID)
                {
                    return DrawSIDSTARMapShape(MapShape);
                }
                else if (MapShape.Type == MapItemType.BorderShape)
                {
                    return DrawBorderMapShape(MapShape);
                }
                else if (MapShape.Type == MapItemType.MapLabel)
                {
                    if (MapShape.SubType.ToUpper() == "ADEP")
                    {
                        return DrawADEPLabelMapShape(MapShape);
                    }
                    else if (MapShape.SubType.ToUpper() == "DEST")
                    {
                        return DrawDESTLabelMapShape(MapShape);
                    }
                    else if (MapShape.SubType.ToUpper() == "ALT1" | MapShape.SubType.ToUpper() == "ALT2")
                    {
                        return DrawALTLabelMapShape(MapShape);
                    }
                    else if (MapShape.SubType.ToUpper() == "APT")
                    {
                        return DrawAPTLabelMapShape(MapShape);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Builds a clip or fill region from the shape's projected outline.
        /// </summary>
        private Region GetRegion(clsMapShape MapShape)
        {
            try
            {
                return new Region(GetPath(MapShape));
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Projects each position to a map pixel. Every point is typed 1, which is
        /// PathPointType.Line in GDI+, so consecutive points are joined by straight segments. A
        /// shape with no positions yields empty arrays.
        /// </summary>
        private GraphicsPath GetPath(clsMapShape MapShape)
        {
            clsMapPoint MP;
            try
            {
                var Points = new Point[MapShape.Positions.Count];
                var Types = new byte[MapShape.Positions.Count];
                int Dekt;
                for (Dekt = 0; Dekt <= MapShape.Positions.Count - 1; Dekt++)
                {
                    MP = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[Dekt]);
                    Points[Dekt] = new Point(MP.x, MP.y);
                    Types[Dekt] = System.Convert.ToByte(1);
                }

                return new GraphicsPath(Points, Types);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        private Point[] GetPointList(clsMapShape MapShape)
        {
            try
            {
                // Delegates to MapData so the projection used matches the rest of the map drawing.
                return PPSData.FastroutingData.MapData.GetPointList(MapShape);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }


        private Point[] GetPointList(clsMapShape MapShape, int Datum)
        {
            try
            {
                // Same as the single-argument overload, with Datum passed through unchanged.
                return PPSData.FastroutingData.MapData.GetPointList(MapShape, Datum);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        private bool MapShapeCrossingDateLine(clsMapShape MapShape)
        {
            try
            {
                // Delegates the date-line test to MapData, which holds the current extent.
                return PPSData.FastroutingData.MapData.MapShapeCrossingDateLine(MapShape);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Fills the region on the current g with a hatch pattern of ForeColor over BackColor, so
        /// after LoadRubberbandBit it draws onto the restored bitmap.
        /// </summary>
        private bool FillRegionHatchBrush(Region R, HatchStyle Style, Color ForeColor, Color BackColor)
        {
            try
            {
                Brush Br = new HatchBrush(Style, ForeColor, BackColor);
                g.FillRegion(Br, R);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        /// <summary>
        /// Outlines the path on the current g with a one-pixel pen of the given color.
        /// </summary>
        private bool DrawPath(GraphicsPath GP, Color LineColor)
        {
            try
            {
                var LinePen = new Pen(LineColor);
                g.DrawPath(LinePen, GP);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }

            return false;
        }

        #endregion "Public"
    }
}
