/*
 * Decides whether an airway segment is closed at the planned flight level by a conditional route
 * (CDR) restriction. For a segment on a CDR airway, CDRClosure loads the CDR records for the
 * departure time and keeps those for the same airway. It then keeps only records whose
 * slash-separated route holds both segment points in flying order and whose level band covers the
 * flight level. Each such record's category or time-based state is turned into a return code.
 * CDRClosure reads flight data from its own parameter, which hides the property of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDataManager;
using Microsoft.VisualBasic.CompilerServices;

namespace WebAutorouteGenerator
{
    public class CDRHandler
    {
        public clsAutorouteStartData AutorouteStartData { get; private set; }
        public NavigationDataHelper NavDataHelperInstance { get; private set; }

        public CDRHandler(clsAutorouteStartData autorouteStartData, NavigationDataHelper navDataHelperInstance)
        {
            this.AutorouteStartData = autorouteStartData;
            this.NavDataHelperInstance = navDataHelperInstance;
        }

        /// <summary>
        /// Returns 0 for a closed or unreadable state, -1 when all flight levels stay usable, or
        /// else the numeric state itself. Each matching record overwrites the result, so the last
        /// match decides. No match, or a non-CDR segment, gives 0.
        /// </summary>
        internal int CDRClosure(clsAutorouteStartData AutorouteStartData, EAirwaySegment airwaySegment, bool IsReverse = false)
        {
            int currentRET = 0;

            if (IsSegmentCDR(airwaySegment))
            {
                string State;

                string FromPkt = airwaySegment.FromIdentifier;
                string ToPkt = airwaySegment.ToIdentifier;

                // Reversing swaps the names so PointsOnCDR checks the order in which the segment
                // is flown.
                if (IsReverse)
                {
                    FromPkt = airwaySegment.ToIdentifier;
                    ToPkt = airwaySegment.FromIdentifier;
                }

                List<clsCDRData> CDRClosureDataList = CDRClosureGetData(AutorouteStartData.ADEP, AutorouteStartData.DEST, AutorouteStartData.STD, airwaySegment);

                foreach (clsCDRData CDRData in CDRClosureDataList)
                {
                    // Both level limits are inclusive: Min 100 and Max 200 match flight levels 100
                    // and 200.
                    if (PointsOnCDR(FromPkt, ToPkt, CDRData) && CDRData.Min <= AutorouteStartData.Flightlevel && CDRData.Max >= AutorouteStartData.Flightlevel)
                    {

                        if (CDRData.CDR_Cat == "1") // Always closed
                        {
                            State = "1";
                        }
                        else if (CDRData.CDR_Cat == "2" && AutorouteStartData.UseWeekendRoutes)
                        {
                            // Weekend routes take precedence over CDR2Closed for category 2, and
                            // state '2' is returned as 2.
                            State = "2";
                        }
                        else if (((CDRData.CDR_Cat == "2") | (CDRData.CDR_Cat == "3")) && AutorouteStartData.CDR2Closed)
                        {
                            // This '0' becomes -1 below, whereas a '0' from GetState is first
                            // turned into '1'.
                            State = "0";
                        }
                        else
                        {
                            // Use flightstart time and flightspeed to calculate Eta on frompoint
                            clsPosition p = new clsPosition(airwaySegment.From.Position.Latitude, airwaySegment.From.Position.Longitude);
                            if (IsReverse)
                            {
                                p = new clsPosition(airwaySegment.To.Position.Latitude, airwaySegment.To.Position.Longitude);
                            }
                            // The ETA is STD plus the great-circle time from the departure airport
                            // to the entry point, added as minutes: STD 10:00 and 45 give 10:45.
                            DateTime StateTime = AutorouteStartData.STD.AddMinutes(AutorouteStartData.ADEP.Position.GCTimeToPos(p, AutorouteStartData.Speed));
                            State = CDRData.GetState(StateTime);
                            if (State == "0")
                            {   // If cdr is not active on flightdate/time treat as closed
                                State = "1";
                            }
                        }

                        if (string.IsNullOrEmpty(State) || !Microsoft.VisualBasic.Information.IsNumeric(State))
                        {
                            currentRET = 0;
                        }
                        else if (State == "0" | State == "3") // closedafter/avbl = dont set maxflightlevel, as all flightlevels are valid up to CDR reopen
                        {
                            currentRET = -1;
                        }
                        else if (State == "1") // Always closed
                        {
                            currentRET = 0;
                        }
                        else
                        {
                            currentRET = Conversions.ToInteger(State);
                        }
                    }
                }
            }
            return currentRET;
        }

        /// <summary>
        /// Keeps only records whose airway identifier equals the segment's, with null counted as
        /// empty. ADEP and DEST are not used here.
        /// </summary>
        private List<clsCDRData> CDRClosureGetData(clsAPT ADEP, clsAPT DEST, DateTime STD, EAirwaySegment FromSegment)
        {
            List<clsCDRData> CDRClosureDataList = new List<clsCDRData>();

            try
            {
                if (this.NavDataHelperInstance.IsCDRAirway(FromSegment))
                {
                    CDRClosureDataList.AddRange(this.NavDataHelperInstance.GetCDRItems(STD).Where(c => (c.Air_Route_Id ?? "") == (FromSegment.Airway.Identifier ?? "")));
                }

                return CDRClosureDataList;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        /// <summary>
        /// Each name must appear with a slash on both sides, so 'AB' does not match inside '/XAB/'.
        /// To must also come later than From: for route '/AAA/BBB/CCC/', From AAA and To CCC gives
        /// true and the reverse gives false.
        /// </summary>
        private bool PointsOnCDR(string FromPkt, string ToPkt, clsCDRData CDR)
        {
            bool RET = false;

            try
            {
                if (((CDR.Route.IndexOf("/" + ToPkt + "/") >= 0)) && (CDR.Route.IndexOf("/" + FromPkt + "/") >= 0))
                {
                    if ((CDR.Route.IndexOf("/" + ToPkt + "/")) > CDR.Route.IndexOf("/" + FromPkt + "/"))
                    {
                        RET = true;
                    }
                }
                return RET;
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

        private bool IsSegmentCDR(EAirwaySegment airwaySegment)
        {
            if (this.NavDataHelperInstance.IsCDRAirway(airwaySegment))
            {
                return true;
            }
            return false;
        }
    }
}
