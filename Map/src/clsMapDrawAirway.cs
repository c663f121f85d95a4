/*
 * Decides whether a CDR airway segment is open for a given flight level and departure time, and
 * draws airway segments and connecting airways onto the map's graphics. CDRClosure finds the CDR
 * records for a segment's airway, checks that both points lie on the route in order, and turns a
 * category or time-based state into an integer code, applying CRAM overrides when they exist.
 * Drawing goes through DrawAirWaySegments, which stores each segment's record id and CDR status in
 * the shared DrawnAwySegments and AwySegmentsCDRStatus dictionaries, so later redraws reuse the
 * stored status. Connecting airways are found around the current map item, either from a prepared
 * list or from the navigation repository, and are walked outward from that item while their
 * segments stay open. A per-instance cached flag, worked out from the departure and destination
 * airport codes, decides whether points are added to the cruise table lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Utility.ASErrorHandling;
using PPSData;
using SelnoTix.Domain.ASNAV;
using SelnoTix.NavigationDatabase.Entity;
using NavigationDatabase.Route;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{
    public partial class clsMap : IDisposable
    {

        #region Public methods

        /// <summary>
        /// Returns 0 when the segment is not a CDR or no record decides otherwise. It returns -1
        /// when a matching record gives state "0" or "3", and 2, 4 or 5 for those states. Every
        /// record for the segment's airway on the STD date is checked, and the last one whose route
        /// holds both points in order and whose level band covers Flightlevel sets the result.
        /// ToPkt is passed by ref and may be replaced with a record's end point.
        /// </summary>
        public int CDRClosure(clsAPT ADEP, clsAPT DEST, DateTime STD, clsAirWaySegment FromSegment, ref string ToPkt, int Flightlevel, FastroutingMode StartUpMode, bool UseTacanRoutes, clsPosition OrigBLPos, clsPosition OrigTRPos, bool UseWeekendRoutes, int Speed, bool CDR2Closed)
        {
            // Starts at 0, so when no record matches, or the state is not one of the listed codes,
            // the segment counts as open.
            int iRetVal = 0;
            // Declared outside the record loop, so it carries over between records. A record whose
            // CRAM lookup returns no segments keeps whatever state an earlier record left.
            string state = null;

            try
            {
                if (FromSegment.CDR)
                {
                    foreach (clsCDRData CDR in CDRClosureGetData(ADEP, DEST, STD, FromSegment))
                    {
                        bool QBothPoints = false;
                        // PointsOnCDR needs both the segment's start point and ToPkt on the
                        // record's route, with ToPkt coming after the start.
                        if (PointsOnCDR(FromSegment.PtId, ToPkt, CDR))
                        {
                            QBothPoints = true;
                        }
                        else
                        {
                            QBothPoints = false;
                        }
                        if (QBothPoints)
                        {
                            // ToPkt is rewritten before the level check, so the caller sees the
                            // record's end point even when the level band then skips the record.
                            if ((CDR.To_Point_Id ?? "") != (ToPkt ?? "")) ToPkt = CDR.To_Point_Id;

                            // Inclusive band on both ends: with Min 245 and Max 460, levels 245
                            // and 460 pass and 470 does not. The non-short-circuit & evaluates
                            // both comparisons.
                            if (CDR.Min <= Flightlevel & CDR.Max >= Flightlevel)
                            {
                                // Category checks come before any time-based check: category "1"
                                // always gives state "1", which maps to return code 0.
                                if (CDR.CDR_Cat == "1")
                                {
                                    state = "1";
                                }
                                else if (CDR.CDR_Cat == "2" & UseWeekendRoutes == true)
                                {
                                    // Category "2" gives state "2" only when weekend routes are
                                    // allowed. Otherwise it falls through to the CDR2Closed test.
                                    state = "2";
                                }
                                else if ((CDR.CDR_Cat == "2" | CDR.CDR_Cat == "3") & CDR2Closed == true)
                                {
                                    // Reached for category "2" without weekend routes, or for
                                    // category "3", when CDR2Closed is set. State "0" maps to -1
                                    // below.
                                    state = "0";
                                }
                                else
                                {
                                    // Estimated time over the segment start is STD plus the
                                    // great-circle time from the departure airport to the segment
                                    // position at Speed, added as minutes. Example: STD 10:00 and
                                    // a value of 25 gives 10:25, which GetState then judges.
                                    DateTime std = STD.AddMinutes(ADEP.Position.GCTimeToPos(FromSegment.Position, Speed));
                                    // CRAM data is consulted only when CDR2Closed is false and
                                    // some CRAM entry carries this record's airway designator.
                                    if (!CDR2Closed && ExistsCRAMData(CDR))
                                    {
                                        // Each returned segment gets the CRAM overrides and is
                                        // judged at std. state is overwritten on every pass, so
                                        // the last segment's state is the one used.
                                        foreach (clsCDRData cdr in NAVDataHelperInstance.GetCDRSegments(ADEP, DEST, CDR, Flightlevel, UseTacanRoutes))
                                        {
                                            clsCDRData CDRHlp = cdr;
                                            // A foreach iteration variable cannot be passed by
                                            // ref, so the reference is copied into CDRHlp first.
                                            ApplyCRAM(ref CDRHlp);
                                            state = CDRHlp.GetState(std);
                                            // A time-based "0" is treated as "1" here. In this
                                            // branch only other states, such as "3", lead to a
                                            // closure.
                                            if (state == "0")
                                            {
                                                state = "1";
                                            }
                                            
                                        }
                                    }
                                    else
                                    {
                                        // Without CRAM data the record itself is judged at std,
                                        // with the same mapping of "0" to "1".
                                        state = CDR.GetState(std);
                                        if (state == "0")
                                        {
                                            state = "1";
                                        }
                                    }

                                }

                                // State to return code: "0" and "3" give -1, "1" gives 0, and "2",
                                // "4" and "5" keep their number. Any other value, null included,
                                // leaves iRetVal as it was.
                                if (state == "0" | state == "3")
                                {
                                    iRetVal = -1;
                                }
                                else if (state == "1")
                                {
                                    iRetVal = 0;
                                }
                                else if (state == "2")
                                {
                                    iRetVal = 2;
                                }
                                else if (state == "4")
                                {
                                    iRetVal = 4;
                                }
                                else if (state == "5")
                                {
                                    iRetVal = 5;
                                }
                            }
                        }

                    }

                }
                else
                {
                    // Segments not flagged as CDR are always open.
                    iRetVal = 0;
                }

                return iRetVal;
            }
            catch (Exception ex)
            {

                // Any failure, for example a null FromSegment, ADEP or CDR field, is rethrown
                // wrapped, with the original kept as the inner exception.
                throw new Exception("Map - clsMap", ex);
            }

        }

        /// <summary>
        /// Linear scan of the global CRAMList. It returns true at the first entry whose
        /// AirRouteDesignator equals the record's Air_Route_Id. Null on either side compares as an
        /// empty string, so two null ids match.
        /// </summary>
        public bool ExistsCRAMData(clsCDRData CDR)
        {
            try
            {
                foreach (clsCRAMData CRAM in FastroutingData.DataLists.CRAMList)
                {
                    if ((CDR.Air_Route_Id ?? "") == (CRAM.AirRouteDesignator ?? ""))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
            return false;
        }

        /// <summary>
        /// Applies every CRAM entry that matches the record's airway, whose FromPt and ToPt both
        /// appear as slash-delimited points on the record's route, and whose level band covers the
        /// global start flight level. Unlike PointsOnCDR, the order of the two points is not
        /// checked. Several matching entries are all applied, in list order.
        /// </summary>
        public void ApplyCRAM(ref clsCDRData CDR)
        {
            try
            {
                foreach (clsCRAMData CRAM in FastroutingData.DataLists.CRAMList)
                {
                    if ((CDR.Air_Route_Id ?? "") == (CRAM.AirRouteDesignator ?? "") && CDR.Route.IndexOf("/" + CRAM.FromPt + "/") >= 0 & CDR.Route.IndexOf("/" + CRAM.ToPt + "/") >= 0)
                    {
                        // The first character of FlightLevelFrom and FlightLevelTo is dropped
                        // before numeric conversion, so "F100" becomes 100, and the band is
                        // inclusive. It uses StartData.FlightLevel, not the level passed to
                        // CDRClosure. A value that does not convert makes Conversions.ToInteger
                        // throw, and that exception is wrapped and rethrown.
                        if (FastroutingData.StartData.FlightLevel >= Conversions.ToInteger(CRAM.FlightLevelFrom.Remove(0, 1)) & FastroutingData.StartData.FlightLevel <= Conversions.ToInteger(CRAM.FlightLevelTo.Remove(0, 1)))
                        {
                            CDR.ApplyCRAM(CRAM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);

            }

        }

        /// <summary>
        /// Route is a slash-delimited list of points, and wrapping ids in slashes stops "AB" from
        /// matching inside "/XAB/". Example: for route "/A/B/C/" with From "B" and To "C", "/B/" is
        /// at index 2 and "/C/" at index 4, so the result is true. Swapping From and To gives
        /// false. IndexOf finds the first occurrence, so equal From and To also give false.
        /// </summary>
        public bool PointsOnCDR(string FromPkt, string ToPkt, clsCDRData CDR)
        {
            bool retVal = false;
            try
            {
                if (CDR.Route.IndexOf("/" + ToPkt + "/") >= 0 & CDR.Route.IndexOf("/" + FromPkt + "/") >= 0)
                {
                    if (CDR.Route.IndexOf("/" + ToPkt + "/") > CDR.Route.IndexOf("/" + FromPkt + "/"))
                    {
                        retVal = true;
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the CDR items valid for STD whose Air_Route_Id equals the segment's airway ID,
        /// with null treated as empty. A segment not flagged as CDR gives an empty list.
        /// </summary>
        private List<clsCDRData> CDRClosureGetData(clsAPT ADEP, clsAPT DEST, DateTime STD, clsAirWaySegment FromSegment)
        {
            var list = new List<clsCDRData>();

            try
            {
                if (FromSegment.CDR)
                {
                    list.AddRange(NAVDataHelperInstance.GetCDRItems(STD).Where(c => (c.Air_Route_Id ?? "") == (FromSegment.ID ?? "")));
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }
      
        /// <summary>
        /// Draws a line on g from each point to the next one, picking pen colour and width per
        /// segment, and adds bullseyes and labels. The list is first passed by ref to
        /// InsideMapArea, which may change or replace it. The method returns true whenever it
        /// finishes; failures are wrapped and rethrown. UpperAwy does not influence drawing here.
        /// </summary>
        private bool DrawAirWaySegments(string Id, List<FastroutingData.MapData.clsAirwaySegmentPoint> p, Color Color, bool UpperAwy)
        {
            try
            {
                FastroutingData.MapData.InsideMapArea(ref p);

                Point Pt = default(Point);
                int i;
                clsMapPoint Pt1, Pt2;

                int nPointCounter = 0;
                var isConnectingAirwaySegment = false;
                
                // One pass per pair of neighbouring points, Count - 1 in all, so a single point
                // draws no line.
                for (i = 0; i <= p.Count - 2; i++)
                {
                    Pt1 = FastroutingData.MapData.NewMapPoint(p[i].Position);
                    Pt2 = FastroutingData.MapData.NewMapPoint(p[i + 1].Position);

                    // A pair is skipped when either map point is exactly (0,0). nPointCounter
                    // still advances for it.
                    if (Pt1.x != 0 || Pt1.y != 0)
                    {
                        if (Pt2.x != 0 || Pt2.y != 0)
                        {

                            // Points with DrawSegment false are not drawn, labelled or recorded in
                            // the dictionaries.
                            if (p[i].DrawSegment)
                            {
                                // It happens that the AwySegmentsCDRStatus list is empty, because it wasn't called by the "Draw Airway" method.
                                if (AwySegmentsCDRStatus.Count > 0 && AwySegmentsCDRStatus.ContainsKey(p[i].RecordId))
                                {
                                    // This updates and aircy color after the CDR closer is opened
                                    p[i].CDRClosed = AwySegmentsCDRStatus[p[i].RecordId];
                                }

                                // The first draw of a RecordId records its airway id and its
                                // current CDR status. Later draws leave both dictionaries
                                // untouched, so the stored status applied above overrides the
                                // point's own value.
                                if (!DrawnAwySegments.ContainsKey(p[i].RecordId))
                                {
                                    DrawnAwySegments.Add(p[i].RecordId, p[i].AwyId);

                                    if (!AwySegmentsCDRStatus.ContainsKey(p[i].RecordId))
                                    {
                                        AwySegmentsCDRStatus.Add(p[i].RecordId, p[i].CDRClosed);
                                    }
                                }

                                Point ptFrom = new Point(Pt1.x, Pt1.y);
                                Point ptTo = new Point(Pt2.x, Pt2.y);
                                // Pt keeps the end of the last drawn segment, for the bullseye and
                                // label placed after the loop.
                                Pt = ptTo;

                                // Colours are compared by ARGB value because Color equality also
                                // looks at named-colour state, so a named and an unnamed colour
                                // with the same value would differ.
                                if (Color.ToArgb() == Colors.ConnectingAwyColor.ToArgb())
                                {
                                    isConnectingAirwaySegment = true;
                                    // Connecting airways use a 2-pixel pen in the passed colour
                                    // and ignore CDR status and validity.
                                    g.DrawLine(new System.Drawing.Pen(Color, 2f), ptFrom, ptTo);
                                }
                                else
                                {
                                    // Order of precedence: status 2 is magenta, status 5 yellow,
                                    // an invalid point red, and anything else the passed colour,
                                    // all 1 pixel wide. An invalid segment with status 2 therefore
                                    // shows magenta.
                                    if (p[i].CDRClosed == 2)
                                    {
                                        g.DrawLine(new System.Drawing.Pen(Color.Magenta, 1f), ptFrom, ptTo);
                                    }
                                    else if (p[i].CDRClosed == 5)
                                    {
                                        g.DrawLine(new System.Drawing.Pen(Color.Yellow, 1f), ptFrom, ptTo);
                                    }
                                    else if (!p[i].Valid)
                                    {
                                        g.DrawLine(new System.Drawing.Pen(Color.Red, 1f), ptFrom, ptTo);
                                    }
                                    else
                                    {
                                        g.DrawLine(new System.Drawing.Pen(Color, 1f), ptFrom, ptTo);
                                    }
                                }

                                // Only each drawn segment's start point is marked here. The final
                                // end point is marked after the loop.
                                if (MarkPointsOnAirway)
                                    DrawBullsEye(ptFrom);
                                // Point labels are offset 10 pixels right and 10 up, and are drawn
                                // only in Normal startup mode.
                                if (FastroutingData.StartData.StartUpMode == FastroutingMode.Normal)
                                    DrawLabel(ptFrom, p[i].PtId, LabelSize, new Point(10, -10));

                                if (ShowAirwayLabels == 1 || FastroutingData.StartData.StartUpMode == FastroutingMode.Normal)
                                {
                                    if (FastroutingData.Common.ItemSize == MapItemSize.Small)
                                    {
                                        // With small item size, airway labels go only on pairs
                                        // with an even counter (0, 2, 4, and so on). The counter
                                        // counts skipped pairs too, so a skipped pair can shift
                                        // which segments get labels.
                                        if (nPointCounter == 0 || nPointCounter / 2D == Conversion.Int(nPointCounter / 2D))
                                        {
                                            DrawAwyLabel(ptFrom, ptTo, Id, p[i].OneWay, isConnectingAirwaySegment);
                                        }
                                    }
                                    else
                                    {
                                        DrawAwyLabel(ptFrom, ptTo, Id, p[i].OneWay, isConnectingAirwaySegment);
                                    }
                                }
                            }

                        }
                    }


                    // Advances for every pair, drawn or not.
                    nPointCounter += 1;
                }

                // After the loop i equals p.Count - 1, so p[i] is the last point. Pt is the end of
                // the last drawn segment, or (0,0) if no segment was drawn.
                if (MarkPointsOnAirway)
                    DrawBullsEye(Pt);
                if (FastroutingData.StartData.StartUpMode == FastroutingMode.Normal)
                    DrawLabel(Pt, p[i].PtId, LabelSize, new Point(10, -10));

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        #endregion

        #region The Airway Lines AirwayLines

        /// <summary>
        /// Backing field for AirwayLines. The stack's own push and pop are thread-safe, but the
        /// setter swaps out the whole stack.
        /// </summary>
        private ConcurrentStack<AirwayLine> _airwayLines;

        public ConcurrentStack<AirwayLine> AirwayLines
        {
            get { return _airwayLines; }
            set { _airwayLines = value; }
        }

        #endregion

        #region Cruise Table

        /// <summary>
        /// Adds a point to the named cruise table's list as "/PtId/" only once, creating the table
        /// on first use. Example: with "T1" absent, the list becomes {"T1": ["/P1/"]}; adding P1
        /// again changes nothing. It does nothing when the region check says no or the table name
        /// is null or empty.
        /// </summary>
        private void AddAwySegmentToCruiseTable(string CruiseTable, string PtId)
        {
            try
            {
                if (ShouldAirwaySegmentsBeAddedToCruiseTable(FastroutingData.StartData.ADEP, FastroutingData.StartData.DEST) && !String.IsNullOrEmpty(CruiseTable))
                {
                    if (FastroutingData.RouteData.CruiseTableList.ContainsKey(CruiseTable))
                    {
                        // Cruise Table is already in the dictionary. Then add it or update the item
                        List<string> retVal = FastroutingData.RouteData.CruiseTableList[CruiseTable];
                        if (!retVal.Contains("/" + PtId + "/"))
                            retVal.Add("/" + PtId + "/");
                    }
                    else
                    {
                        // Cruise Table is not in dictionary. Then add it.
                        List<string> PtIDs = new List<string>();
                        PtIDs.Add("/" + PtId + "/");
                        FastroutingData.RouteData.CruiseTableList.Add(CruiseTable, PtIDs);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// The answer is cached in a nullable field on the first call, and later calls return it
        /// without looking at their arguments. The rules run in order, and any match gives false.
        /// Example: ADEP Id "ED.." and DEST Id "EG.." both pass APTInNorthWestEUR, giving false.
        /// ADEP FIR "L.." other than "LT.." with DEST FIR "K.." gives false at the rule for those
        /// two groups.
        /// </summary>
        private bool ShouldAirwaySegmentsBeAddedToCruiseTable(clsAPT ADEP, clsAPT DEST)
        {
            if (pShouldAirwaySegmentsBeAddedToCruiseTables == null)
            {
                if (APTInSouthEUR(ADEP) && APTInSouthEUR(DEST))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if (APTInNorthWestEUR(ADEP) && APTInNorthWestEUR(DEST))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if (APTInAFR(ADEP) && APTInAFR(DEST))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if (APTInMES(ADEP) && APTInMES(DEST))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if (APTInCANSAMUSA(ADEP) && APTInCANSAMUSA(DEST))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInAFR(ADEP) || APTInSAM(ADEP)) && (APTInAFR(DEST) || APTInSAM(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInNorthWestEUR(ADEP) || APTInSouthEURExceptTurkey(ADEP)) && (APTInNorthWestEUR(DEST) || APTInSouthEURExceptTurkey(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInAFR(ADEP) || APTInMES(ADEP)) && (APTInAFR(DEST) || APTInMES(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInAFR(ADEP) || APTInSouthEastAsiaOrAustralia(ADEP)) && (APTInAFR(DEST) || APTInSouthEastAsiaOrAustralia(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInSAM(ADEP) || APTInMES(ADEP)) && (APTInSAM(DEST) || APTInMES(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInSAM(ADEP) || APTInSouthEastAsiaOrAustralia(ADEP)) && (APTInSAM(DEST) || APTInSouthEastAsiaOrAustralia(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if ((APTInSouthEURExceptTurkey(ADEP) || APTInNorthEURExceptBaltikum(ADEP)) && APTInCANSAMUSA(DEST))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else if (APTInCANSAMUSA(ADEP) && (APTInSouthEURExceptTurkey(DEST) || APTInNorthEURExceptBaltikum(DEST)))
                {
                    pShouldAirwaySegmentsBeAddedToCruiseTables = false;
                }
                else
                {
                    // Reached only when no rule above matched, for example when one airport's FIR
                    // and Id fit none of the prefix groups paired with the other.
                    pShouldAirwaySegmentsBeAddedToCruiseTables = true;
                }
            }

            return pShouldAirwaySegmentsBeAddedToCruiseTables.Value;
        }

        /// <summary>
        /// True for a FIR starting with S, M or T, letters that APTInCANSAMUSA also accepts. A null
        /// FIR throws, and the helper rethrows a new exception that carries only the original's
        /// text, without an inner exception. The other helpers below follow the same pattern.
        /// </summary>
        private static bool APTInSAM(clsAPT Apt)
        {
            try
            {
                if (Apt.FIR.StartsWith("S") || Apt.FIR.StartsWith("M") || Apt.FIR.StartsWith("T"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// True for a FIR starting with K, B, C, S, M or T.
        /// </summary>
        private static bool APTInCANSAMUSA(clsAPT Apt)
        {
            try
            {
                if (Apt.FIR.StartsWith("K") || Apt.FIR.StartsWith("B") || Apt.FIR.StartsWith("C") || Apt.FIR.StartsWith("S") || Apt.FIR.StartsWith("M") || Apt.FIR.StartsWith("T"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// True for any FIR starting with L.
        /// </summary>
        private static bool APTInSouthEUR(clsAPT Apt)
        {
            try
            {
                if (Apt.FIR.StartsWith("L"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Same as APTInSouthEUR, except that a FIR starting with "LT" is excluded.
        /// </summary>
        private static bool APTInSouthEURExceptTurkey(clsAPT Apt)
        {
            try
            {
                if (Apt.FIR.StartsWith("L") && !Apt.FIR.StartsWith("LT"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// FIR must start with E but not with EE, EP, EV or EY.
        /// </summary>
        private static bool APTInNorthEURExceptBaltikum(clsAPT Apt)
        {
            try
            {
                if (Apt.FIR.StartsWith("E") && !Apt.FIR.StartsWith("EE") && !Apt.FIR.StartsWith("EP") && !Apt.FIR.StartsWith("EV") && !Apt.FIR.StartsWith("EY"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Unlike the helpers above, this one tests the airport Id rather than the FIR, against
        /// nine two-letter prefixes.
        /// </summary>
        private static bool APTInNorthWestEUR(clsAPT Apt)
        {
            try
            {
                if (Apt.Id.StartsWith("EK") || Apt.Id.StartsWith("ED") || Apt.Id.StartsWith("EN") || Apt.Id.StartsWith("ES") || Apt.Id.StartsWith("EH") || Apt.Id.StartsWith("EI") || Apt.Id.StartsWith("EG") || Apt.Id.StartsWith("EB") || Apt.Id.StartsWith("EL"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Tests the airport Id for a first letter of D, G, H or F.
        /// </summary>
        private static bool APTInAFR(clsAPT Apt)
        {
            try
            {
                if (Apt.Id.StartsWith("D") || Apt.Id.StartsWith("G") || Apt.Id.StartsWith("H") || Apt.Id.StartsWith("F"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Tests the airport Id for a first letter of O.
        /// </summary>
        private static bool APTInMES(clsAPT Apt)
        {
            try
            {
                if (Apt.Id.StartsWith("O"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// Tests the airport Id for a first letter of A, N, Y or W.
        /// </summary>
        private static bool APTInSouthEastAsiaOrAustralia(clsAPT Apt)
        {
            try
            {
                if (Apt.Id.StartsWith("A") || Apt.Id.StartsWith("N") || Apt.Id.StartsWith("Y") || Apt.Id.StartsWith("W"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        #endregion

        #region Connecting Airways

        /// <summary>
        /// Matches on point ids in From-to-To order, so a reversed segment only matches an airway
        /// listed in the opposite direction. Null or empty input gives false.
        /// </summary>
        private bool DoesAirwayContainSegment(EAirway airway, EAirwaySegment segment)
        {
            if (airway == null || segment == null || airway.Segments == null || !airway.Segments.Any())
            {
                return false;
            }

            return airway.Segments.Any(s => s.From.PointId == segment.From.PointId && s.To.PointId == segment.To.PointId);
        }

        /// <summary>
        /// Redraws each airway in ConnectingAwyList through DrawAirWay with a null second argument.
        /// It runs only when a start position and a current item exist, and it reports start and
        /// finish text from MapProcess through Map_Action.
        /// </summary>
        public void DrawConnectingAirwaysFromList()
        {
            try
            {
                if (FastroutingData.StartData.OrigBLPos != null && FastroutingData.Common.CurrentItem != null)
                {
                    var process = new MapProcess();
                    process.Start("Draw Connecting Airways From List");
                    Map_Action?.Invoke(process.ToString());

                    foreach (clsAirWay airway in ConnectingAwyList)
                    {
                        DrawAirWay(airway, null);
                    }

                    process.Stop("Finished drawing Connecting Airways From List.");
                    Map_Action?.Invoke(process.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        /// <summary>
        /// Draws every repository airway that has a segment starting or ending at the current
        /// item's Number. Without a current item it returns silently, and it logs the count and the
        /// elapsed milliseconds.
        /// </summary>
        public void DrawConnectingAirwaysFromSQL()
        {
            try
            {
                var now = DateTime.Now;
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Drawing connecting airways");

                if (FastroutingData.Common.CurrentItem == null || FastroutingData.Common.CurrentItem.Item == null)
                {
                    return;
                }

                int currentItemId = FastroutingData.Common.CurrentItem.Number;
                // Scans every airway in NavRepo. ToList materialises the matches before any
                // drawing starts.
                var airways = NavRepo.Airways.Where(a => a.Segments.Any(s => s.From.PointId == currentItemId || s.To.PointId == currentItemId)).ToList();

                // Draw airways
                foreach (var airway in airways)
                {
                    DrawConnectingAirwayFromSQL(airway, FastroutingData.Common.CurrentItem);
                }

                ASLogManager.Instance.GetLogger(GetType()).Debug($"Finished drawing {airways.Count} connecting airways");
                ASLogManager.Instance.GetLogger(GetType()).Debug($"Drawing connecting airways from SQL finished: {(DateTime.Now - now).TotalMilliseconds}");
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        /// <summary>
        /// Collects the start segments that lead away from the current item: segments starting
        /// there, plus segments ending there turned around by ConvertToReverseAirwaySegment. Each
        /// is kept only if IsAirwayOpen accepts it for the start data's date, level and tacan flag.
        /// Example: for airway A-B-C at B, this yields B→C and the reversed B→A.
        /// </summary>
        public void DrawConnectingAirwayFromSQL(EAirway airway, clsMapItem currentItem)
        {
            try
            {
                var now = DateTime.Now;

                if (airway == null)
                {
                    return;
                }

                ASLogManager.Instance.GetLogger(GetType()).Debug($"Drawing connecting airway");

                if (currentItem == null || currentItem.Item == null)
                {
                    return;
                }

                int currentItemId = currentItem.Number;
                // Starts true and turns false as soon as any segment's maximum level comes out
                // below 245. maxFL starts at 0 for each segment.
                bool isUpperAirway = true;
                var startSegments = new List<EAirwaySegment>();
                foreach (var segment in airway.Segments)
                {
                    // Defines the airway line style
                    short maxFL = 0;
                    TryGetFlightlevelAsInteger(segment.MaxFlightLevel, ref maxFL);
                    if (maxFL < 245)
                    {
                        isUpperAirway = false;
                    }

                    if (segment.From.PointId == currentItemId && IsAirwayOpen(airway.Identifier, FastroutingData.StartData.STDDate, segment.From, segment.To, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes))
                    {
                        startSegments.Add(segment);
                    }

                    if (segment.To.PointId == currentItemId)
                    {
                        var reverseSegment = NAVDataHelper.ConvertToReverseAirwaySegment(segment);
                        if (IsAirwayOpen(airway.Identifier, FastroutingData.StartData.STDDate, reverseSegment.From, reverseSegment.To, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes))
                        {
                            startSegments.Add(reverseSegment);
                        }
                    }
                }

                if (startSegments.Any())
                {
                    // Each start segment is drawn separately, so a point in the middle of an
                    // airway can produce two lines going in opposite directions.
                    DrawConnectingAirwayFromStartSegments(startSegments, airway, isUpperAirway);
                }

                ASLogManager.Instance.GetLogger(GetType()).Debug($"Drawing connecting airway from SQL finished: {(DateTime.Now - now).TotalMilliseconds}");
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }

        private void DrawConnectingAirwayFromStartSegments(IEnumerable<EAirwaySegment> startSegments, EAirway airway, bool isUpperAirway)
        {
            if (startSegments == null || !startSegments.Any() || airway == null)
            {
                return;
            }

            foreach (var startSegment in startSegments)
            {
                DrawConnectingAirwayFromStartSegment(startSegment, airway, isUpperAirway);
            }
        }

        /// <summary>
        /// If the airway's segment order does not contain the start segment, the reversed airway is
        /// tried, and the method returns when neither contains it. Segments before the start are
        /// skipped, then points are collected until the first closed segment. The first collected
        /// segment adds its From point too and later ones add only To, so N open segments give N+1
        /// points. Example: A→B→C→D, starting at B→C with C→D open, gives B, C, D; with C→D closed,
        /// it gives B, C.
        /// </summary>
        private void DrawConnectingAirwayFromStartSegment(EAirwaySegment startSegment, EAirway airway, bool isUpperAirway)
        {
            var segmentPoints = new List<FastroutingData.MapData.clsAirwaySegmentPoint>();
            var currentAirway = airway;
            if (!DoesAirwayContainSegment(currentAirway, startSegment))
            {
                currentAirway = TryReverseAirway(ref airway);
                if (!DoesAirwayContainSegment(currentAirway, startSegment))
                {
                    return;
                }
            }

            // Switches on at the start segment and stays on, so every later segment is examined in
            // order.
            bool isProcessingCurrentStartingSegment = false;
            int startSegmentFromPt = startSegment.From.PointId;
            int startSegmentToPt = startSegment.To.PointId;
            foreach (var segment in currentAirway.Segments)
            {
                if (segment.From.PointId == startSegmentFromPt && segment.To.PointId == startSegmentToPt)
                {
                    isProcessingCurrentStartingSegment = true;
                }

                if (!isProcessingCurrentStartingSegment)
                {
                    continue;
                }

                // Defines the airway line style
                short maxFL = 0;
                TryGetFlightlevelAsInteger(segment.MaxFlightLevel, ref maxFL);
                if (maxFL < 245)
                {
                    isUpperAirway = false;
                }

                // we just care about open segments
                if (!IsAirwayOpen(airway.Identifier, FastroutingData.StartData.STDDate, segment.From, segment.To, FastroutingData.StartData.FlightLevel, FastroutingData.StartData.LoadTacanRoutes))
                {
                    // Stops at the first closed segment. If the start segment itself is closed,
                    // segmentPoints stays empty.
                    break;
                }

                // Every point gets index 0, the draw flag set and CDR status 0. Because the colour
                // passed on is ConnectingAwyColor, DrawAirWaySegments draws every pair with the
                // 2-pixel pen.
                int segmentIndex = 0;
                bool segmentDraw = true;
                bool segmentCDROpen = false;
                bool segmentCDRClosed = true;
                int segmentCDRClosedStatus = 0;
                if (!segmentPoints.Any())
                {
                    var segmentFromPt = segment.From.Identifier;
                    var segmentFromPosition = new clsPosition(segment.From.Position.Latitude, segment.From.Position.Longitude);
                    segmentPoints.Add(new FastroutingData.MapData.clsAirwaySegmentPoint(
                        segmentFromPt,
                        segmentFromPosition,
                        segmentIndex,
                        segmentDraw,
                        GetAirwaySegmentOneway(segment),
                        Conversions.ToInteger(segmentCDROpen),
                        segmentCDRClosed,
                        segmentCDRClosedStatus,
                        segment.Airway.Identifier));
                }

                var segmentToPt = segment.To.Identifier;
                var segmentToPosition = new clsPosition(segment.To.Position.Latitude, segment.To.Position.Longitude);
                segmentPoints.Add(new FastroutingData.MapData.clsAirwaySegmentPoint(
                    segmentToPt,
                    segmentToPosition,
                    segmentIndex,
                    segmentDraw,
                    GetAirwaySegmentOneway(segment),
                    Conversions.ToInteger(segmentCDROpen),
                    segmentCDRClosed,
                    segmentCDRClosedStatus,
                    segment.Airway.Identifier));
            }

            // The label uses the identifier of the airway passed in, even when the reversed airway
            // was walked.
            DrawAirWaySegments(airway.Identifier, segmentPoints, Colors.ConnectingAwyColor, isUpperAirway);
        }

        /// <summary>
        /// Null input returns null. Any exception from GetReverseAirway is logged at debug level
        /// and becomes null, which DoesAirwayContainSegment treats as no match. The ref parameter
        /// is not reassigned here.
        /// </summary>
        private EAirway TryReverseAirway(ref EAirway airway)
        {
            if (airway == null)
            {
                return null;
            }

            EAirway reverseAirway = null;

            try
            {
                reverseAirway = GetReverseAirway(airway);
            }
            catch (Exception exc)
            {
                s_Log.DebugFormat("Error trying to reverse the airway: {0}{1}{2}", airway.Identifier, Environment.NewLine, exc.ToString());
            }

            return reverseAirway;
        }

        /// <summary>
        /// Delegates directly to NAVDataHelperInstance, with no error handling of its own.
        /// </summary>
        public EAirway GetReverseAirway(EAirway airway)
        {
            return NAVDataHelperInstance.GetReverseAirway(airway);
        }

        #endregion
    }
}
