/*
 * Draws navigation aids, airports and departure points onto the map surface `g`. DrawNavAid wraps
 * a navaid in a clsMapItem and passes it to a per-type method. That method checks the matching
 * ViewHandler flag, sets the item colour, fetches a clsMapShape from NAVData, may add a label,
 * then hands the shape to DrawMapShape. Airports from NavRepo or StartData become clsAPT objects
 * and are drawn through APTData shapes. SID and departure points are reduced to one marker per
 * final navaid. All methods read shared state: ViewHandler flags, ShowWaypointLabels, LabelSize
 * and the static PPSData.FastroutingData (StartData, MapData, Common.ItemSize); most wrap failures
 * in an Exception that keeps the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;


using SelnoTix.Domain;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Utility.ASErrorHandling;

using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.MapItems;
using NavigationDatabase.Route;
using SelnoTix.NavigationDatabase.Entity;
using PPSData;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {
        /// <summary>
        /// Decides whether a navaid gets a text label. Labels need ShowWaypointLabels equal to
        /// exactly 1. Then a null, item-less or empty route set allows the label, and otherwise
        /// only items the route does not contain get one. For example, with a route holding a given
        /// fix, that fix gets no label here, while a VOR off the route does.
        /// </summary>
        private bool ShowLabelsForNAVItem(clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            bool retval = false;
            try
            {
                if (ShowWaypointLabels == 1)
                {                    
                    // The null checks come before Count() and Contains, so a missing route set
                    // counts as "no route" instead of throwing.
                    if (RouteObjects == null || RouteObjects.Items == null || RouteObjects.Count() == 0)
                    {
                        retval = true;
                    }
                    else if (!RouteObjects.Contains(MapItem))
                    {
                        retval = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from RouteObjects.Contains, is rethrown wrapped with
                // the map's context message, so callers see one exception type.
                throw new Exception("Map - clsMap", ex
                );
            }

            return retval;
        }
        /// <summary>
        /// Draws a navaid's label, but only when the ViewHandler flag for its type is on. Only VOR,
        /// NDB, AWYFIX, MNPS, UDWP and TACAN qualify; any other type, such as RVSM, gets no label.
        /// It returns false whether or not a label was drawn, and callers ignore the result.
        /// </summary>
        private bool DrawNAVLabel(clsMapShape MapShape)
        {
            bool ShowLabel = false;
            try
            {
                if (MapShape.Type == MapItemType.VOR)
                {
                    if (ViewHandler.DrawVOR)
                    {
                        ShowLabel = true;
                    }
                }
                else if (MapShape.Type == MapItemType.NDB)
                {
                    if (ViewHandler.DrawNDB)
                    {
                        ShowLabel = true;
                    }
                }
                else if (MapShape.Type == MapItemType.AWYFIX)
                {
                    if (ViewHandler.DrawAWYFix)
                    {
                        ShowLabel = true;
                    }
                }
                else if (MapShape.Type == MapItemType.MNPS)
                {
                    if (ViewHandler.DrawMNPS)
                    {
                        ShowLabel = true;
                    }
                }
                else if (MapShape.Type == MapItemType.UDWP)
                {
                    if (ViewHandler.DrawUDWP)
                    {
                        ShowLabel = true;
                    }
                }
                else if (MapShape.Type == MapItemType.TACAN)
                {
                    if (ViewHandler.DrawTACAN)
                    {
                        ShowLabel = true;
                    }
                }

                // Only the label flag for the type is checked here; ShowWaypointLabels is tested
                // again below, so labels also need that setting to be 1.
                if (ShowLabel)
                {
                    // This inner catch discards any error from placing the label. A failing label
                    // therefore leaves the caller free to go on and draw the symbol.
                    try
                    {
                        if (ShowWaypointLabels == 1)
                        {
                            // A label is placed only for single-position shapes, and it sits 10
                            // pixels right of and 10 above the point. Shapes with zero or several
                            // positions get none.
                            if (MapShape.Positions.Count == 1)
                            {
                                var MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]);
                                DrawLabel(new Point(MapPoint.x, MapPoint.y), MapShape.LabelText, LabelSize, new Point(10, -10));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws a VOR. Terminal and enroute VORs are gated by separate flags, DrawTerminalVOR and
        /// DrawVOR. When the matching flag is off it returns true without drawing, so a true result
        /// does not by itself mean something was drawn.
        /// </summary>
        private bool DrawVOR(clsRouteObjects RouteObjects, clsMapItem MapItem)
        {            
            try
            {
                if ((MapItem.IsTerminal && !ViewHandler.DrawTerminalVOR))
                {
                    return true;
                }
                if ((!MapItem.IsTerminal && !ViewHandler.DrawVOR))
                {
                    return true;
                }

                // The colour is stored on the item before GetMapShape builds the shape from it.
                MapItem.Color = Colors.VORColor;

                var MapShape = PPSData.FastroutingData.NAVData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(MapItem);

                // The label is drawn before the symbol, so the symbol is painted over any
                // overlapping label text.
                if (ShowLabelsForNAVItem(RouteObjects, MapItem))
                {
                    DrawNAVLabel(MapShape);
                }
                return DrawMapShape(MapShape);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
        }
        /// <summary>
        /// MNPS points are drawn as airway fixes. Because DrawAwyFix checks DrawAWYFix in turn,
        /// both DrawMNPS and DrawAWYFix must be on for anything to appear; otherwise the result is
        /// false.
        /// </summary>
        private bool DrawMNPS(clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            try
            {
                if (ViewHandler.DrawMNPS)
                {
                    return DrawAwyFix(RouteObjects, MapItem);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Public entry point: wraps a navaid in a clsMapItem of its concrete type and sends it to
        /// the matching drawing method. The type tests run in a fixed order and the first match
        /// wins. The new item is returned whether or not it was drawn, and the drawing method's
        /// result is dropped. A navaid of any other type, or null, returns null and draws nothing.
        /// </summary>
        public clsMapItem DrawNavAid(clsRouteObjects routeObjects, clsNAVItem navaid)
        {
            if (navaid is clsAWYFix)
            {
                var awyFix = new clsMapItem((clsAWYFix)navaid);
                DrawAwyFix(routeObjects, awyFix);
                return awyFix;
            }

            if (navaid is clsNDB)
            {                
                var ndb = new clsMapItem((clsNDB) navaid);
                DrawNDB(routeObjects, ndb);
                return ndb;
            }

            if (navaid is clsVOR)
            {
                var vor = new clsMapItem((clsVOR)navaid);
                DrawVOR(routeObjects, vor);
                return vor;
            }

            if (navaid is clsTACAN)
            {
                var tacan = new clsMapItem((clsTACAN)navaid);
                DrawTACAN(routeObjects, tacan);
                return tacan;
            }

            if (navaid is clsRVSM)
            {
                var rvsm = new clsMapItem((clsRVSM)navaid);
                DrawRVSM(routeObjects, rvsm);
                return rvsm;
            }

            // User-defined waypoints take no route set, so their label depends on Common.ItemSize
            // rather than on ShowWaypointLabels or route membership.
            if (navaid is clsUDWP)
            {
                var udwp = new clsMapItem((clsUDWP)navaid);
                DrawUDWP(udwp);
                return udwp;
            }

            return null;
        }
        /// <summary>
        /// Draws an airway fix, also reached for MNPS points, when DrawAWYFix is on. It colours the
        /// item, builds the shape from NAVData for the current StartData.NAVDataSet, labels it if
        /// ShowLabelsForNAVItem allows, and returns DrawMapShape's result. With the flag off it
        /// returns false.
        /// </summary>
        private bool DrawAwyFix(clsRouteObjects RouteObjects, clsMapItem MapItem)
        {
            try
            {
                if (ViewHandler.DrawAWYFix)
                {
                    MapItem.Color = Colors.AWYFixColor;
                    
                    var MapShape = PPSData.FastroutingData.NAVData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(MapItem);

                    if (ShowLabelsForNAVItem(RouteObjects, MapItem))
                    {
                        DrawNAVLabel(MapShape);
                    }
                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws a user-defined waypoint when DrawUDWP is on. It forces the UDWP colour on the
        /// item, adds an Id label only at the Big item size, draws a dot, then draws the NAVData
        /// shape with a yellow outline. It returns DrawMapShape's result, or false when the flag is
        /// off.
        /// </summary>
        public bool DrawUDWP(clsMapItem MapItem)
        {
            try
            {
                if (ViewHandler.DrawUDWP)
                {
                    // Colours are compared by ARGB value, so two Color values with the same
                    // components count as equal even if one is named and one is not.
                    if (MapItem.Color.ToArgb() != Colors.UDWPColor.ToArgb())
                    {
                        MapItem.Color = Colors.UDWPColor;
                    }

                    // Errors from the label are swallowed here, so the dot and shape below are
                    // still drawn.
                    try
                    {
                        if (PPSData.FastroutingData.Common.ItemSize == MapItemSize.Big)
                        {
                            var MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapItem.Position);
                            DrawLabel(new Point(MapPoint.x, MapPoint.y), MapItem.Id, LabelSize, new Point(10, -10));
                        }
                    }
                    catch
                    {
                    }

                    DrawDot(MapItem);

                    var MapShape = PPSData.FastroutingData.NAVData.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetMapShape(MapItem);
                    // The line colour set on the shape overrides whatever GetMapShape assigned, so
                    // the outline is yellow whatever the item colour is.
                    MapShape.LineColor = Color.Yellow;
                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws a user graphic as a user-defined waypoint by building a clsUDWP from its Position
        /// and Id. All flag checks and styling then follow the clsMapItem overload.
        /// </summary>
        public bool DrawUDWP(clsUserGraphics UserGraphics)
        {
            try
            {
                var MapItem = new clsMapItem(new clsUDWP(UserGraphics.Position, UserGraphics.Id));
                return DrawUDWP(MapItem);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
        }

        /// <summary>
        /// Draws a 1-pixel circle outline for a single-position VOR, TACAN, NDB or UDWP shape whose
        /// flag is on. It returns true only when the circle was drawn. Other types, multi-position
        /// shapes, and points outside the visible map area return false.
        /// </summary>
        private bool DrawNAVCircle(clsMapShape MapShape)
        {
            clsCircle Circle;
            clsMapPoint MapPoint;
            bool retval = false;
            const int LineThickness = 1;
            bool ShowShape = false;

            try
            {
                if (MapShape.Type == MapItemType.VOR)
                {
                    if (ViewHandler.DrawVOR)
                    {
                        ShowShape = true;
                    }
                }
                else if (MapShape.Type == MapItemType.TACAN)
                {
                    if (ViewHandler.DrawTACAN)
                    {
                        ShowShape = true;
                    }
                }
                else if (MapShape.Type == MapItemType.NDB)
                {
                    if (ViewHandler.DrawNDB)
                    {
                        ShowShape = true;
                    }
                }
                else if (MapShape.Type == MapItemType.UDWP)
                {
                    if (ViewHandler.DrawUDWP)
                    {
                        ShowShape = true;
                    }
                }

                if (ShowShape && MapShape.Positions.Count == 1)
                {
                    MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]);
                    // The point is converted to map coordinates first, and InsideMapArea is
                    // checked on the converted point's Position before anything is drawn.
                    if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoint.Position))
                    {
                        // The circle's pixel size comes from the global item size, so every navaid
                        // circle scales with the Small/Big setting, not with the shape.
                        Circle = new clsCircle(MapPoint, PPSData.FastroutingData.Common.ItemSize);
                        g.DrawEllipse(new Pen(MapShape.LineColor, LineThickness), Circle.TopLeft.X, Circle.TopLeft.Y, Circle.SizeInPixels, Circle.SizeInPixels);
                        retval = true;
                    }
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
        }
        /// <summary>
        /// Draws a triangle outline at the shape's first position when that point is inside the map
        /// area, returning true if drawn. RVSM shapes get a 2-pixel line and every other type 1
        /// pixel. An empty Positions list makes the index throw, which is rethrown wrapped.
        /// </summary>
        private bool DrawNAVTriangle(clsMapShape MapShape)
        {
            clsTriangle Triangle;
            clsMapPoint MapPoint;
            bool retval = false;
            int LineThickness = 1;

            try
            {
                MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]);
                if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoint.Position))
                {
                    Triangle = new clsTriangle(MapPoint, PPSData.FastroutingData.Common.ItemSize);

                    if (MapShape.Type == MapItemType.RVSM)
                    {
                        LineThickness = 2;
                    }

                    g.DrawPolygon(new Pen(MapShape.LineColor, LineThickness), Triangle.Points);
                    retval = true;
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
        }
        /// <summary>
        /// Draws the MNPS star polygon at the first position when inside the map area. It uses the
        /// default single-pixel pen and returns true only when drawn.
        /// </summary>
        private bool DrawNAVStar(clsMapShape MapShape)
        {
            clsMNPSStar MNPSStar;
            clsMapPoint MapPoint;
            bool retval = false;

            try
            {
                MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]);
                if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoint.Position))
                {
                    MNPSStar = new clsMNPSStar(MapPoint, PPSData.FastroutingData.Common.ItemSize);
                    g.DrawPolygon(new Pen(MapShape.LineColor), MNPSStar.Points);
                    retval = true;
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
        }

        /// <summary>
        /// Delegates to the NAV data helper to find the navaid with this Id closest to RefPos.
        /// Terminal points are included only when asked.
        /// </summary>
        private clsMapItem FindClosestNAV(string Id, clsPosition RefPos, bool ShouldIncludeTerminalPoints = false)
        {
            return NAVDataHelperInstance.FindClosestNavMapItem(Id, RefPos, ShouldIncludeTerminalPoints
            );
        } 

        /// <summary>
        /// Delegates to the NAV data helper to load a navaid map item by its numeric NAV number.
        /// </summary>
        private clsMapItem LoadNAVFromSQL(int Id, bool ShouldIncludeTerminalPoints = false)
        {
            return NAVDataHelperInstance.LoadNAVMapItemsFromSQL(Id, ShouldIncludeTerminalPoints
            );
        } 

        /// <summary>
        /// Loads the airports named in IdList through the NAV data helper. Any failure is rethrown
        /// wrapped with the map's context message.
        /// </summary>
        public List<clsAPT> LoadAPTFromSQL(string IdList)
        {
            try
            {
                return NAVDataHelperInstance.LoadAPTFromNAV2(IdList
                );
            } 

            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex
                );
            }
        }
        /// <summary>
        /// Draws every airport in NavRepo.Airports in list order and logs the elapsed milliseconds
        /// at debug level. The count logged afterwards is NavRepo.Airports.Count, which includes
        /// airports skipped by the DrawAPT flag or the runway filter.
        /// </summary>
        public void DrawAPTFromSQL()
        {
            try
            {
                var startTime = DateTime.Now;
                ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing airports"
                );
                // The first airport that throws stops the loop, and its wrapped exception is
                // wrapped again here.
                NavRepo.Airports.ForEach(x => DoDrawAirport(x));
                ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing airports finished: " + (DateTime.Now - startTime).TotalMilliseconds.ToString()
                );
                ASLogManager.Instance.GetLogger(GetType()).Debug("Number of airports drawn: " + NavRepo.Airports.Count.ToString()
                );
            } 

            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex
                );
            }
        } 

        /// <summary>
        /// Draws one airport and its label when DrawAPT is on and its converted runway length meets
        /// StartData.ShowAllAirportsMinRwyLength. For example, a stored longest runway of 80
        /// becomes 8000 after conversion and is drawn only if the minimum is 8000 or less. It
        /// always returns false.
        /// </summary>
        private bool DoDrawAirport(EAirport airport)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    var apt = ConvertToApt(airport
                    );
                    if (apt.RwyL >= PPSData.FastroutingData.StartData.ShowAllAirportsMinRwyLength)
                    {
                        DrawApt(apt
                        );
                        DrawAptLabel(apt
                        );
                    }
                }
            } 

            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
            return false;
        } 

        /// <summary>
        /// Builds a clsAPT from a repository airport. Elevation and runway length are parsed from
        /// their string forms as short; a value that is not an integer or is out of range gives 0.
        /// The runway figure is multiplied by 100, so 95 becomes 9500. Magnetic variation is
        /// rounded with Math.Round's default round-half-to-even, so 2.5 becomes 2 and 3.5 becomes
        /// 4.
        /// </summary>
        private clsAPT ConvertToApt(EAirport airport)
        {
            
            short.TryParse(airport.AirportElevation.ToString(), out var apElev
            );
            short.TryParse(airport.LongestRunwayLength.ToString(), out var rwyLength
            );                      

            var strName = airport.Identifier;
            // The remark passed to clsAPT is always empty.
            var remark = "";
            return new clsAPT(strName, airport.Position.Latitude, airport.Position.Longitude, (int)System.Math.Round(airport.MagneticVariation), airport.Name, apElev, rwyLength * 100, remark, airport.FIR, airport.IFR, airport.AirportOfEntry);
        }
        /// <summary>
        /// Draws an airport symbol from the APTData shape when DrawAPT is on and returns
        /// DrawMapShape's result, or false when the flag is off.
        /// </summary>
        private bool DrawApt(clsAPT Apt)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    var MapShape = PPSData.FastroutingData.APTData.GetMapShape(Apt);
                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws an airport's label from the separate label shape APTData provides. It uses the
        /// same DrawAPT gate and return rule as DrawApt.
        /// </summary>
        private bool DrawAptLabel(clsAPT Apt)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    var MapShape = PPSData.FastroutingData.APTData.GetLabelMapShape(Apt);
                    return DrawMapShape(MapShape);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws the departure airport label, 4 points larger than LabelSize, for example 12 when
        /// LabelSize is 8. It is placed at the circle centre plus MapData's ADEP offset. Only
        /// single-position shapes are labelled, and it returns false.
        /// </summary>
        private bool DrawADEPLabelMapShape(clsMapShape MapShape)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    if (MapShape.Positions.Count == 1)
                    {
                        var Circle = new clsCircle(PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]), PPSData.FastroutingData.Common.ItemSize);
                        int Size = Circle.SizeInPixels;
                        const int LabelFontAddition = 4;
                        int fontSize = LabelSize + LabelFontAddition;
                        var offSetPoint = PPSData.FastroutingData.MapData.GetADEPLabelOffSetPoint();
                        DrawLabel(Circle.Center, MapShape.LabelText, fontSize, offSetPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Same as the departure label but uses MapData's DEST offset, so the destination label
        /// sits in its own position relative to its symbol.
        /// </summary>
        private bool DrawDESTLabelMapShape(clsMapShape MapShape)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    if (MapShape.Positions.Count == 1)
                    {
                        var Circle = new clsCircle(PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]), PPSData.FastroutingData.Common.ItemSize);
                        int Size = Circle.SizeInPixels;
                        const int LabelFontAddition = 4;
                        int fontSize = LabelSize + LabelFontAddition;
                        var offSetPoint = PPSData.FastroutingData.MapData.GetDESTLabelOffSetPoint();
                        DrawLabel(Circle.Center, MapShape.LabelText, fontSize, offSetPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
            return false;
        }
        /// <summary>
        /// Same as the departure label but uses MapData's ALT offset for alternate airports.
        /// </summary>
        private bool DrawALTLabelMapShape(clsMapShape MapShape)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    if (MapShape.Positions.Count == 1)
                    {
                        var Circle = new clsCircle(PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]), PPSData.FastroutingData.Common.ItemSize);
                        int Size = Circle.SizeInPixels;
                        const int LabelFontAddition = 4;
                        int fontSize = LabelSize + LabelFontAddition;
                        var offSetPoint = PPSData.FastroutingData.MapData.GetALTLabelOffSetPoint();
                        DrawLabel(Circle.Center, MapShape.LabelText, fontSize, offSetPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
            return false;
        }
        /// <summary>
        /// Draws an ordinary airport label at LabelSize with a fixed offset of 10 right and 10 up
        /// from the circle centre, only for single-position shapes when DrawAPT is on.
        /// </summary>
        private bool DrawAPTLabelMapShape(clsMapShape MapShape)
        {
            clsCircle Circle;

            try
            {
                if (ViewHandler.DrawAPT)
                {
                    if (MapShape.Positions.Count == 1)
                    {
                        Circle = new clsCircle(PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]), PPSData.FastroutingData.Common.ItemSize);
                        int Size = Circle.SizeInPixels;
                        int fontSize = LabelSize;
                        var offSetPoint = new Point(10, -10);
                        DrawLabel(Circle.Center, MapShape.LabelText, fontSize, offSetPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws the airport circle when DrawAPT is on; the circle's own result is dropped and this
        /// method returns false.
        /// </summary>
        private bool DrawAptMapShape(clsMapShape MapShape)
        {
            try
            {
                if (ViewHandler.DrawAPT)
                {
                    DrawAptCircle(MapShape);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws symbol and label for the departure, destination and two alternate airports in that
        /// order, skipping any that are null. Later ones are painted over earlier ones. An airport
        /// set in two roles is drawn twice. All drawing stays subject to DrawAPT.
        /// </summary>
        public void DrawDepDestAlt()
        {
            try
            {
                if (PPSData.FastroutingData.StartData.ADEP != null)
                {
                    DrawApt(PPSData.FastroutingData.StartData.ADEP);
                    DrawAptLabel(PPSData.FastroutingData.StartData.ADEP);
                }

                if (PPSData.FastroutingData.StartData.DEST != null)
                {
                    DrawApt(PPSData.FastroutingData.StartData.DEST);
                    DrawAptLabel(PPSData.FastroutingData.StartData.DEST);
                }

                if (PPSData.FastroutingData.StartData.ALT1 != null)
                {
                    DrawApt(PPSData.FastroutingData.StartData.ALT1);
                    DrawAptLabel(PPSData.FastroutingData.StartData.ALT1);
                }

                if (PPSData.FastroutingData.StartData.ALT2 != null)
                {
                    DrawApt(PPSData.FastroutingData.StartData.ALT2);
                    DrawAptLabel(PPSData.FastroutingData.StartData.ALT2);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex
                );
            }
        }
        /// <summary>
        /// Draws symbols, without labels, for every airport in the price-calculation list, in list
        /// order.
        /// </summary>
        public void DrawPriceCalcApts()
        {
            try
            {
                foreach (clsAPT Apt in PPSData.FastroutingData.DataLists.PriceCalcAptList)
                {
                    DrawApt(Apt);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex
                );
            }
        }
        /// <summary>
        /// Draws a 1-pixel circle for a single-position airport shape. The circle is built before
        /// the map-area test, but only points inside the area are drawn, and the method returns
        /// true only then.
        /// </summary>
        private bool DrawAptCircle(clsMapShape MapShape)
        {
            clsCircle Circle;
            bool retval = false;
            int LineThickness = 1;

            try
            {
                if (MapShape.Positions.Count == 1)
                {
                    var MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(MapShape.Positions[0]);
                    Circle = new clsCircle(MapPoint, PPSData.FastroutingData.Common.ItemSize);

                    if (PPSData.FastroutingData.MapData.InsideMapArea(MapPoint.Position))
                    {
                        g.DrawEllipse(new Pen(MapShape.LineColor, LineThickness), Circle.TopLeft.X, Circle.TopLeft.Y, Circle.SizeInPixels, Circle.SizeInPixels);
                        retval = true;
                    }
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }
        }
        /// <summary>
        /// Draws a SID or STAR point as a circle with the fixed value 3 when DrawDepPoints is on,
        /// and returns false.
        /// </summary>
        private bool DrawSIDSTARMapShape(clsMapShape MapShape)
        {
            try
            {
                if (ViewHandler.DrawDepPoints)
                {
                    DrawCircle(MapShape, 3f);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
        /// <summary>
        /// Draws one marker per distinct SID end point for the current departure airport. Only
        /// items holding clsSidData are used. Each is keyed by the NAVNumber of its last point, and
        /// the first SID seen for a number wins. For example, three SIDs ending at NAV numbers 10,
        /// 10 and 12 give two markers. Progress and elapsed milliseconds go to Map_Action when a
        /// handler is attached.
        /// </summary>
        public void DrawSIDFromSQL()
        {
            try
            { 
                var startTime = DateTime.Now;
                Map_Action?.Invoke("Drawing SIDs");

                ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing SID"
                );

                var mapItems = NAVDataHelperInstance.GetSIDMapItemsForAirport(PPSData.FastroutingData.StartData.ADEP);

                var myItems = mapItems.Where(m => m.Item is clsSidData).ToList();

                var dict = new Dictionary<int, clsSidPoint>();
                foreach (var s in myItems)
                {
                    var point = ((clsSidData)s.Item).LastPoint();
                    if (! dict.ContainsKey(point.NAVNumber))
                    {
                        dict.Add(point.NAVNumber, point);
                    }
                }

                dict.Values.ToList().ForEach(s => DrawSidPoint(s));

                var endTime = DateTime.Now.Subtract(startTime);
                Map_Action?.Invoke("SIDs drawn. The process took " + endTime.TotalMilliseconds.ToString() + " milliseconds");
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex
                );
            }
        } 

        /// <summary>
        /// Does the same as DrawSIDFromSQL but takes its items from the helper's departure-point
        /// query, keeping one marker per final NAV number.
        /// </summary>
        public void DrawDepPointsFromSQL()
        {
            try
            {
                var startTime = DateTime.Now;
                Map_Action?.Invoke("Drawing DepPoints");

                ASLogManager.Instance.GetLogger(GetType()).Debug("Drawing DepPoints"
                );

                var depPoints = NAVDataHelperInstance.GetDepPointsMapItemsForAirport(PPSData.FastroutingData.StartData.ADEP);

                var myDepPoints = depPoints.Where(m => m.Item is clsSidData).ToList();

                var dict = new Dictionary<int, clsSidPoint>();
                foreach (var s in myDepPoints)
                {
                    var point = ((clsSidData)s.Item).LastPoint();
                    if (! dict.ContainsKey(point.NAVNumber))
                    {
                        dict.Add(point.NAVNumber, point);
                    }
                }

                dict.Values.ToList().ForEach(s => DrawSidPoint(s));

                var endTime = DateTime.Now.Subtract(startTime);
                Map_Action?.Invoke("DepPoints drawn. The process took " + endTime.TotalMilliseconds.ToString() + " milliseconds");
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex
                );
            }
        }

        /// <summary>
        /// Returns true as soon as any departure point of any SID in the list lies inside the
        /// visible map area. A null list returns false, as do lists whose entries are null or hold
        /// no clsSidData.
        /// </summary>
        private bool ShouldDrawSIDItems(List<clsMapItem> sidList)
        {
            if (sidList == null)
            {
                return false;
            }
            foreach (var item in sidList.Where(m => m !=null && m.Item is SelnoTix.Legacy.NavItems.clsSidData).Select(m => m.Item))
            {
                foreach (var sidPoint in ((SelnoTix.Legacy.NavItems.clsSidData)item).DepPoints)
                {
                    if (PPSData.FastroutingData.MapData.InsideMapArea(sidPoint.Position))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prepares one SID for drawing if IsSIDAvailable allows it for the current user, departure
        /// date, airports, SID id, last point id and aircraft type. It builds screen points
        /// starting at the departure airport, then registers the SID's final point in
        /// DataLists.DepPoints when that point is on screen. It returns false in every case.
        /// </summary>
        private bool DrawSid(clsMapItem MapItem)
        {
            clsSidData SidData;
            clsMapPoint MapPoint = null;
            
            Point[] Points;
            clsPosition[] Positions;
            Point TextStartPoint = new Point();
            clsSidPoint NavItem = null;
            int ndx = 0;
            try
            {
                SidData = (clsSidData)MapItem.Item;
                if (IsSIDAvailable(m_CurrentUser, PPSData.FastroutingData.StartData.STDDate, PPSData.FastroutingData.StartData.ADEP, PPSData.FastroutingData.StartData.DEST, SidData.ID, SidData.LastPoint().ID, PPSData.FastroutingData.StartData.ACFTType))
                {
                    int cnt = SidData.DepPoints.Count;

                    // Points holds one more entry than there are departure points because entry 0
                    // is the departure airport. Three departure points give four screen points.
                    Points = new Point[cnt + 1];
                    Positions = new clsPosition[cnt];
                    MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(PPSData.FastroutingData.StartData.ADEP.Position);

                    Points[ndx] = new Point(MapPoint.x, MapPoint.y);
                    ndx = ndx + 1;

                    for (int i = 0, lastIndex = SidData.DepPoints.Count - 1; i <= lastIndex; i++)
                    {
                        NavItem = SidData.DepPoints[i];
                        Positions[i] = NavItem.Position;
                    }

                    for (int i = 0, lastIndex = SidData.DepPoints.Count - 1; i <= lastIndex; i++)
                    {
                        NavItem = SidData.DepPoints[i];
                        var isInRange = true;
                        
                        if (NavItem.NAVNumber > 0)
                        {
                            LoadNAVFromSQL(NavItem.NAVNumber);
                        }
                        else
                        {
                            FindClosestNAV(NavItem.ID, NavItem.Position);
                        }

                        // A point farther than 500 by GCDistanceTo from the previous screen point
                        // (the airport for the first one) is not projected. It reuses the previous
                        // point's coordinates, so the line does not jump toward it.
                        if (MapPoint != null && NavItem.Position.GCDistanceTo(MapPoint.Position) > 500)
                        {
                            isInRange = false;
                        }

                        if (isInRange)
                        {
                            MapPoint = PPSData.FastroutingData.MapData.NewMapPoint(NavItem.Position);
                        }

                        Points[ndx] = new Point(MapPoint.x, MapPoint.y);
                        ndx = ndx + 1;
                    }

                    // After the loop NavItem is the SID's last departure point, which is the point
                    // registered and labelled below.
                    if (PPSData.FastroutingData.MapData.InsideMapArea(SidData.LastPoint().Position))
                    {
                        // The final point's ID is added only once, so a later SID ending at the
                        // same point keeps the first SID's data.
                        if (!PPSData.FastroutingData.DataLists.DepPoints.Contains(NavItem.ID))
                        {
                            PPSData.FastroutingData.DataLists.DepPoints.Add(NavItem.ID, SidData);
                        }

                        var tempMapItem = new clsMapItem(NavItem);
                        tempMapItem.Color = Colors.DepPointsColor;

                        if (ViewHandler.DrawDepPoints && TextStartPoint.X != 0 && TextStartPoint.Y != 0)
                        {
                            StringFormat oStringFormat = new StringFormat();

                            var strName = NavItem.ID;
                            SizeF measuredTextSize = ag.MeasureString(strName, new Font(LabelFont.FontFamily, LabelSize), Size, oStringFormat);

                            // At Big item size only " (DEP)" is drawn, shifted right by the
                            // measured id width plus 5 pixels, for example 35 for a 30-pixel id.
                            // At other sizes the id and suffix are drawn together at the usual 10,
                            // -10 offset.
                            if (PPSData.FastroutingData.Common.ItemSize == MapItemSize.Big)
                            {
                                DrawLabel(TextStartPoint, " (DEP)", LabelSize, true, false, new Point((int) System.Math.Round(measuredTextSize.Width + 5), -10), Color.Black);
                            }
                            else
                            {
                                DrawLabel(TextStartPoint, strName + " (DEP)", LabelSize, true, false, new Point(10, -10), Color.Black);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex
                );
            }

            return false;
        }
    }
}
