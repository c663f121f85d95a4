/*
 * Draws map overlays onto the shared graphics surface g and supplies the distance and angle
 * arithmetic the map uses. Each drawing method converts geographic positions into map pixels
 * through the static PPSData.FastroutingData.MapData. It draws nothing when the matching
 * ViewHandler flag is off or the shape lies outside the visible map area. Restricted airspaces
 * pass a flight-level band test and a type-letter filter before drawing, and volcanic ash areas
 * are sorted by concentration so the most severe is painted last. Most methods catch any exception
 * and rethrow it wrapped with a short context string, with the original kept as the inner
 * exception. Dispose releases the GDI+ objects and bitmaps held by the instance.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using PPSData.FastroutingData;
using static PPSData.FastroutingData.Enums;

using SelnoTix;

using SelnoTix.Utility.ASErrorHandling;

using SelnoTix.Legacy.Navigation;
using SelnoTix.Domain.ASNAV;



using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Legacy.MapItems;

using FastroutingData = PPSData.FastroutingData;
using RestrictedAirspaceType = SelnoTix.NavigationDatabase.Entity.RestrictedAirspaceType;

namespace Map
{
    public partial class clsMap :  IDisposable
    {
        //====================================================================
        // Fields
        //========================================================================
        #region Fields

        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(clsMap));

        /// <summary>
        /// Static, so one value is shared by every clsMap instance; it starts as false.
        /// </summary>
        public static bool FLOutOfRangeNAT { get; set; } = false;

        #endregion Fields

        //========================================================================
        // Methods
        //========================================================================

        #region Methods
        //========================================================================
        private bool DrawZoomCross(clsMapItem MapItem)
        {
            clsMapPoint MapPos;
            try
            {
                // The converted pixel point is stored back on the item, so later code can read the
                // on-screen position without converting again.
                MapPos = PPSData.FastroutingData.MapData.NewMapPoint(MapItem.Position);
                MapItem.MapPoint = MapPos;
                // Draws two 20-pixel strokes, extending 10 pixels each side of the point, to form
                // a plus-shaped cross centred on the item.
                g.DrawLine(new Pen(MapItem.Color), MapPos.x, MapPos.y - 10, MapPos.x, MapPos.y + 10);
                g.DrawLine(new Pen(MapItem.Color), MapPos.x - 10, MapPos.y, MapPos.x + 10, MapPos.y);
            }
            catch (Exception e)
            {
                // Wraps the failure with a context label and keeps the original as the inner
                // exception, so its stack trace survives.
                throw new Exception("Map - clsMap", e);
            }
            // The result is false on every successful path.
            return false;

        }

        //========================================================================
        private bool DrawStayItem(clsMapItem MapItem)
        {
            clsMapPoint MapPos;
            try
            {
                MapPos = PPSData.FastroutingData.MapData.NewMapPoint(MapItem.Position);
                MapItem.MapPoint = MapPos;
                // The bounding box starts 10 pixels up and left of the point and is 20 by 20,
                // which gives a circle of radius 10 centred on the item's position.
                g.DrawEllipse(new Pen(MapItem.Color), MapPos.x - 10, MapPos.y - 10, 20, 20);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;

        }


        //========================================================================
        private void DrawRestrAreasFromSQL()
        {
            try
            {
                // The whole pass is skipped when restricted areas are switched off in the view
                // settings.
                if (ViewHandler.DrawRestrAreas)
                {
                    foreach (var restrictedAirspace in NAVDataHelperInstance.GetRestrictedAirspaces())
                    {
                        // Both limits are inclusive. For example, a current FlightLevel of 350
                        // with limits 300 and 350 is drawn, but 351 is not.
                        if (PPSData.FastroutingData.StartData.FlightLevel >= restrictedAirspace.LowerLimit
                            && PPSData.FastroutingData.StartData.FlightLevel <= restrictedAirspace.UpperLimit)
                        {
                            if (ShouldDrawThisTypeOfRestrictedAirspace(restrictedAirspace))
                            {
                                // DrawRestrictedAirspace checks the view flag and null values
                                // again, so it can also be called directly.
                                DrawRestrictedAirspace(restrictedAirspace);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        /// <summary>
        /// Maps the airspace type enum to a single-letter code and reports whether that letter
        /// appears anywhere in ViewHandler.DrawRestrAreaTypes. A null airspace is never drawn.
        /// </summary>
        private Boolean ShouldDrawThisTypeOfRestrictedAirspace(ERestrictedAirspace restrictedAirspace)
        {
            String restrictedAreaType = String.Empty;
            if (restrictedAirspace == null)
            {
                return false;
            }

            // Convert restrictedAirspaceType into a string so we can compare to existing control field
            switch(restrictedAirspace.RestrictedAirspaceType)
            {
                case RestrictedAirspaceType.ADIZ:
                    restrictedAreaType = "A";
                    break;
                case RestrictedAirspaceType.CLOSE:
                    restrictedAreaType = "C";
                    break;
                case RestrictedAirspaceType.DANGER:
                    restrictedAreaType = "D";
                    break;
                case RestrictedAirspaceType.MINIMUM:
                    restrictedAreaType = "M";
                    break;
                case RestrictedAirspaceType.NOFLY:
                    restrictedAreaType = "N";
                    break;
                case RestrictedAirspaceType.PROHIB:
                    restrictedAreaType = "P";
                    break;
                case RestrictedAirspaceType.RESTRICTED:
                    restrictedAreaType = "R";
                    break;
                case RestrictedAirspaceType.TRA:
                    restrictedAreaType = "T";
                    break;
                case RestrictedAirspaceType.TSA:
                    // TSA is coded as "U" rather than "S", so the control string must use "U" to
                    // show TSA areas.
                    restrictedAreaType = "U";
                    break;
                case RestrictedAirspaceType.WARNING:
                    restrictedAreaType = "W";
                    break;
                default:
                    restrictedAreaType = String.Empty;
                    break;
            }

            // The search is ordinal and therefore case-sensitive. For example, a DANGER airspace
            // ("D") is drawn when the type string is "DPR" but not when it is "dpr".
            return ViewHandler.DrawRestrAreaTypes.IndexOf(restrictedAreaType, System.StringComparison.Ordinal) >= 0;
        }


        //========================================================================
               
        private bool DrawRestrictedAirspace(ERestrictedAirspace restrictedAirspace)
        {
            clsMapShape MapShape;
            
            try
            {
                if (ViewHandler.DrawRestrAreas)
                {
                    // Each guard in this chain returns early without drawing: a null airspace or
                    // shape, a shape that fails validation, a null converted map shape, or a shape
                    // outside the map area.
                    if (restrictedAirspace == null || restrictedAirspace.Shape == null)
                    {
                        return false;
                    }

                    if (!PPSData.FastroutingData.RestrAreaData.IsValidShape(restrictedAirspace))
                    {
                        return false;
                    }

                    // The navigation-database airspace is turned into a map shape here, and that
                    // map shape is what the area test, region fill and label all use.
                    MapShape = PPSData.FastroutingData.RestrAreaData.GetMapShape(restrictedAirspace);

                    if (MapShape == null)
                    {
                        return false;
                    }

                    if (PPSData.FastroutingData.MapData.InsideMapArea(MapShape))
                    {
                        Point shapeCenter = GetMapShapeCenter(MapShape);

                        // A centre of exactly (0,0) is treated as no usable centre, so that
                        // airspace is skipped entirely, neither filled nor labelled.
                        if (shapeCenter.X == 0 && shapeCenter.Y == 0)
                        {
                            return false;
                        }

                        Region region = GetRegion(MapShape);
                        // Fills the region with a 50 percent red hatch over a transparent
                        // background, so map detail underneath stays partly visible. The label is
                        // drawn afterwards so it sits on top of the hatch.
                        FillRegionHatchBrush(region, HatchStyle.Percent50, Color.Transparent, Color.Red);
                        DrawLabel(shapeCenter, MapShape.LabelText, LabelSize, true, true, new Point(0, 0), Color.Black);

                    }


                } //DrawRestrAreas
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            // Returns false whether or not anything was drawn, so callers cannot use the result to
            // tell.
            return false;
        }

        //========================================================================
        private void DrawVulcAshAreasFromSQL()
        {
            clsMapItem MapItem;
            clsVulcAshArea VulcAshAreaItem;
            // Three severity buckets are filled from the shared VulcAreasList before any drawing,
            // so the drawing order can be controlled.
            List<clsVulcAshArea> highVulcAshList = new List<clsVulcAshArea>();
            List<clsVulcAshArea> medVulcAshList = new List<clsVulcAshArea>();
            List<clsVulcAshArea> lowVulcAshList = new List<clsVulcAshArea>();


            try
            {
                //High list must be drawn last as it is more 'severe', and there may be overlaps between the lists
                if (ViewHandler.DrawVulcAshAreas)
                {

                    foreach (var va in PPSData.FastroutingData.DataLists.VulcAreasList)
                    {
                        VulcAshAreaItem = va;
                        // Both sides are upper-cased before comparing, which makes the match
                        // case-insensitive. An area whose concentration is not High, Medium or Low
                        // falls into no bucket and is never drawn.
                        string concentration = VulcAshAreaItem.Concentration.ToUpper();
                        if (concentration == VulcAshConcentrationType.High.ToString().ToUpper())
                        {
                            highVulcAshList.Add(VulcAshAreaItem);
                        }
                        else if (concentration == VulcAshConcentrationType.Medium.ToString().ToUpper())
                        {
                            medVulcAshList.Add(VulcAshAreaItem);
                        }
                        else if (concentration == VulcAshConcentrationType.Low.ToString().ToUpper())
                        {
                            lowVulcAshList.Add(VulcAshAreaItem);
                        }
                    }

                    // Draw Map Features
                    foreach (var va in medVulcAshList)
                    {
                        VulcAshAreaItem = va;
                        // Areas with no map shapes are skipped before a map item is built for
                        // them.
                        if (VulcAshAreaItem.MapShapes.Count > 0)
                        {
                            MapItem = new clsMapItem(VulcAshAreaItem);
                            DrawVulcAshArea(MapItem);
                        }
                    }

                    // Draw Map Features
                    foreach (var va in lowVulcAshList)
                    {
                        VulcAshAreaItem = va;
                        if (VulcAshAreaItem.MapShapes.Count > 0)
                        {
                            MapItem = new clsMapItem(VulcAshAreaItem);
                            DrawVulcAshArea(MapItem);
                        }
                    }

                    // Draw Map Features
                    foreach (var va in highVulcAshList)
                    {
                        VulcAshAreaItem = va;
                        if (VulcAshAreaItem.MapShapes.Count > 0)
                        {
                            MapItem = new clsMapItem(VulcAshAreaItem);
                            DrawVulcAshArea(MapItem);
                        }
                    }   


                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMAP", e);
            }
        }

        //========================================================================
        private bool DrawVulcAshArea(clsMapItem MapItem)
        {
            clsVulcAshArea VulcashItem;
            try
            {
                // The item must hold a clsVulcAshArea. Any other type causes a cast failure, which
                // is rethrown wrapped like the other errors.
                VulcashItem = (clsVulcAshArea)MapItem.Item;
                return DrawVulcAshArea(VulcashItem);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }

        }

        //========================================================================
        private bool DrawVulcAshArea(clsVulcAshArea VulcashArea)
        {

            clsMapShape MapShape = null;
           Region VulcAshRegion;
            // Always true, so every shape that is inside the map area gets a label.
            bool drawingLabelWorkaround = true;

            try
            {
                if (ViewHandler.DrawVulcAshAreas)
                {
                    // Draw Map Features
                    foreach (var ms in VulcashArea.MapShapes)
                    {
                        // Each shape of the area is tested and drawn on its own, so a multi-shape
                        // area can show only its visible parts.
                        if (PPSData.FastroutingData.MapData.InsideMapArea(ms))
                        {
                            MapShape = ms;
                            VulcAshRegion = GetRegion(MapShape);

                            // Fill colour follows severity: black for HIGH, red for MEDIUM, gray
                            // for LOW. Any other concentration value gets no fill but is still
                            // labelled below.
                            switch (VulcashArea.Concentration.ToUpper())
                            {
                                case "HIGH":
                                    {
                                        FillRegionHatchBrush(VulcAshRegion, HatchStyle.Percent50, Color.Transparent, Color.Black);
                                        break;
                                    }
                                case "MEDIUM":
                                    {
                                        FillRegionHatchBrush(VulcAshRegion, HatchStyle.Percent50, Color.Transparent, Color.Red);
                                        break;
                                    }
                                case "LOW":
                                    {
                                        FillRegionHatchBrush(VulcAshRegion, HatchStyle.Percent50, Color.Transparent, Color.Gray);
                                        break;
                                    }
                            }

                            //DrawLabel
                            if (drawingLabelWorkaround)
                            {
                                // Unlike restricted airspaces, no (0,0) centre check is made here
                                // before the label is placed.
                                DrawLabel(GetMapShapeCenter(MapShape), MapShape.LabelText, LabelSize, true, true, new Point(0, 0), Color.Black);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;

        }

        //========================================================================
        public void DrawNFZFromFile()
        {

        }
               

        //========================================================================
        private bool DrawRubberbandLine(clsMapItem MapItem)
        {
            clsRubberbandLine RBLine;
            clsMapPoint Pos1, Pos2;
            Point[] PList = new Point[2];

            try
            {
                // The item must hold a clsRubberbandLine. Both endpoints are converted to pixels
                // before the visibility test.
                RBLine = (clsRubberbandLine)MapItem.Item;
                Pos1 = PPSData.FastroutingData.MapData.NewMapPoint(RBLine.StartPosition);
                PList[0] = new Point(Pos1.x, Pos1.y);
                Pos2 = PPSData.FastroutingData.MapData.NewMapPoint(RBLine.EndPosition);
                PList[1] = new Point(Pos2.x, Pos2.y);

                // The line is drawn when either endpoint is inside the map area, so a line that
                // enters the view from outside is still shown and clipped by the surface.
                if (PPSData.FastroutingData.MapData.InsideMapArea(RBLine.StartPosition) || PPSData.FastroutingData.MapData.InsideMapArea(RBLine.EndPosition))
                {
                    // Drawn with a 3-pixel pen in the item's colour.
                    g.DrawLine(new Pen(MapItem.Color, 3), PList[0], PList[1]);
                }
                

            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
            return false;
        }

        //========================================================================
        public double TimeRouteDistance()
        {
            try
            {
                // Chains through TimeDistance(Distance), which adds StartData.Speed and then
                // delegates to clsPosition.TimeDistance, so the result uses the route distance and
                // the current start speed.
                return this.TimeDistance(RouteDistance);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public double TimeDistance(double Distance)
        {
            try
            {
                return this.TimeDistance(Distance, StartData.Speed);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public double TimeDistance(double Distance, double Speed)
        {
            // A fresh clsPosition is created only to reach its TimeDistance calculation; no
            // position data is set on it.
            clsPosition tmpPosition = new clsPosition();
            try
            {
                return tmpPosition.TimeDistance(Distance, Speed);
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

            //========================================================================
            public double CourseDiff(double FromCourse, double ToCourse)
        {
            double tmpCourse;

            try
            {
                tmpCourse = Math.Abs(FromCourse - ToCourse);
                if (tmpCourse > 180)
                {
                    // Wraps across north. For example, 350 and 10 give an absolute difference of
                    // 340, which is above 180, so the result is 360 - 340 = 20.
                    tmpCourse = 360 - tmpCourse;
                }
                return tmpCourse;
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        private double DistFromGC(clsPosition Pos)
        {
            // Gives the cross-track distance of Pos from the great circle running from the
            // departure airport (ADEP) to the destination (DEST). Courses are turned into radians
            // and the ADEP-to-Pos distance into an angle. The standard spherical formula
            // asin(sin(d) * sin(course difference)) is then applied.
            double CrsAC, CrsAP, AbsDistX;
            
            try
            {
                
                CrsAC = AngleRad(StartData.ADEP.Position.CourseTo(StartData.DEST.Position));
                CrsAP = AngleRad(StartData.ADEP.Position.CourseTo(Pos));
                AbsDistX = Math.Asin(Math.Sin(DistRad(StartData.ADEP.Position.GCDistanceTo(Pos))) * Math.Sin(CrsAP - CrsAC));
                // The absolute value drops the side of the track, so points left and right of the
                // route give the same distance.
                return Math.Abs(DistNM(AbsDistX));
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public double DistRad(double DistNM)
        {
            try
            {
                // One nautical mile is treated as one arcminute, and there are 10800 arcminutes in
                // pi radians. For example, 60 NM gives pi/180, which is one degree.
                return (Math.PI / 10800) * DistNM;
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public double DistNM(double DistRad)
        {
            try
            {
                // Inverse of DistRad. For example, pi/180 radians gives 60 NM.
                return (10800 / Math.PI) * DistRad;
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public double AngleRad(double AngleDeg)
        {
            try
            {
                // Multiplies by pi/180, so 90 degrees gives pi/2.
                return Math.PI / 180 * AngleDeg;
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public double AngleDeg(double AngleRad)
        {
            try
            {
                // Multiplies by 180/pi, so pi radians gives 180 degrees.
                return 180 / Math.PI * AngleRad;
            }
            catch (Exception e)
            {
                throw new Exception("Map - clsMap", e);
            }
        }

        //========================================================================
        public bool IsOrigScale()
        {
            try
            {
                // Exact double equality on all four corner values: any pan or zoom that changes
                // even one coordinate slightly makes this return false.
                if ((StartData.OrigBLPos.Latitude == PPSData.FastroutingData.MapData.BottomLeftPosition.Latitude) &&
                    (StartData.OrigBLPos.Longitude == PPSData.FastroutingData.MapData.BottomLeftPosition.Longitude) &&
                    (StartData.OrigTRPos.Latitude == PPSData.FastroutingData.MapData.TopRightPosition.Latitude) &&
                    (StartData.OrigTRPos.Longitude == PPSData.FastroutingData.MapData.TopRightPosition.Longitude))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Here the original exception's full text becomes the message, and no inner
                // exception is attached.
                throw new Exception(ex.ToString());
            }

        }

        //========================================================================
        public static bool GCDistFromGCTrackLessThanBuffer(clsPosition Position, clsPosition GCStartPos, clsPosition GCEndPos, clsPosition OrigBLPos, clsPosition OrigTRPos, int GCRouteDistanceBuffer, double GCRouteDistance)
        {

            try
            {
                double tmpCourse, Dist1, Dist2;
                bool InsideRange;

                // When the start and end are less than 1 distance unit apart, the route gives no
                // usable ellipse, so the original bottom-left and top-right map corners are used
                // as the foci instead.
                if (GCStartPos.GCDistanceTo(GCEndPos) < 1)
                {
                    //Use Original BL and TR
                    Dist1 = OrigBLPos.GCDistanceTo(Position);
                    Dist2 = OrigTRPos.GCDistanceTo(Position);

                    // Dividing by 100d forces floating-point division; with integer division a
                    // buffer of 10 would give 0 instead of 0.1.
                    if (Dist1 + Dist2 > (1 + GCRouteDistanceBuffer / 100d) * OrigBLPos.GCDistanceTo(OrigTRPos))
                    {
                        InsideRange = false;
                    }
                    else
                    {
                        InsideRange = true;
                    }

                }
                else
                {
                    // GCRouteDistance is taken as given rather than recomputed, so callers must
                    // pass a value matching GCStartPos and GCEndPos.
                    Dist1 = GCStartPos.GCDistanceTo(Position);
                    Dist2 = GCEndPos.GCDistanceTo(Position);

                    // For example, with a 1000 NM route and a buffer of 10, the limit is 1100. A
                    // point 600 NM and 550 NM from the ends sums to 1150, which is over the limit,
                    // so it is outside.
                    if (Dist1 + Dist2 > (1 + GCRouteDistanceBuffer / 100d) * GCRouteDistance)
                    {
                        InsideRange = false;
                    }
                    else
                    {
                        InsideRange = true;
                    }

                }

                return InsideRange;
            }
            catch (Exception e)
            {
                throw new Exception("GeneralData", e);
            }
        }

        //========================================================================
        private void pPBox_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // Copies the control's current size into the shared MapData, so code that reads
                // MapData after a resize sees the new width and height.
                PPSData.FastroutingData.MapData.MapWidth = MapWidth;
                PPSData.FastroutingData.MapData.MapHeight = MapHeight;


            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        //========================================================================
        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Managed resources are released only on the disposing path; a call with false
            // releases nothing. The null-conditional calls skip fields that were never created.
            if (disposing)
            {
                this.pPBox?.Dispose();
                this.pPBox?.Dispose();
                this.g?.Dispose();
                this.ag?.Dispose();
                this.wg?.Dispose();
                this.ConnAg?.Dispose();
                this.LabelFont?.Dispose();
                this._bit?.Dispose();
                this._airwayLabelsBmp?.Dispose();
                this._ConnAirwayLabelsBmp?.Dispose();
                this._WindBmp?.Dispose();
                this._RubberbandBit?.Dispose();
            }
        }

        /// <summary>
        /// After Dispose(true), SuppressFinalize tells the runtime not to run a finalizer for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion



        #endregion



        #region WindSymbol_Class

        public partial class WindSymbol
        {

            #region Declarations
            /// <summary>
            /// The getter below returns this list itself, not a copy, so changes made by callers
            /// affect the symbol.
            /// </summary>
            private List<Shape> _Shapes;
            private int _MainLine;
            #endregion Declarations

            #region Properties
            public List<Shape> Shapes
            {
                get { return _Shapes; }
            }
            #endregion Properties

            #region Constructors
            /// <summary>
            /// Passes the wind speed and hemisphere straight to Initialize; the constructor does no
            /// other work.
            /// </summary>
            public WindSymbol(int WindSpeed, string Hemisphere)
            {
                Initialize(WindSpeed, Hemisphere);
            }

            #endregion Constructors
        }

        #endregion WindSymbol_Class




    }; //==========================================================================


    

}
