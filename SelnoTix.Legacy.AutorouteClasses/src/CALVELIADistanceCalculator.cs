/*
 * Computes route segment distances by giving each segment's end positions, a flight level, a time
 * and the route speed to a CALVELIA controller. In the batch path, a zero result falls back to
 * great-circle distance. A per-user registry flag, read once in the constructor, picks the mode.
 * With interpolation, the raw flight level and a time from departure to each segment start are
 * used. Otherwise the level is snapped to a fixed table and one mid-route wind time serves the
 * whole route. The controller is created on first use and then reused, and progress messages are
 * raised only while batch elements are built.
 */
using CALVELIA;
using System;
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.NavigationDatabase.Interfaces;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.CSharp;

namespace SelnoTix.Legacy.AutorouteClasses
{

    public class CALVELIADistanceCalculator : DistanceCalculator
    {

        internal clsAutorouteStartDataBaseClass _AutorouteStartData;
        /// <summary>
        /// Met directory path; the constructor gives it a trailing backslash before it is ever
        /// handed to the controller.
        /// </summary>
        internal string _MetDir = "";
        /// <summary>
        /// Mode flag read once in the constructor. It selects flight level and time handling in the
        /// methods below and is also passed to the controller.
        /// </summary>
        internal bool _Interpolate;
        /// <summary>
        /// Cached controller, null until the first GetCALVELIAController call.
        /// </summary>
        internal CALVELIA.CALVELIAController _CALVELIACtrl;

        public delegate void DistCalc_ActionEventHandler(string Action);
        /// <summary>
        /// Raised with progress text only while batch elements are built in GetCALVELIAElements.
        /// </summary>
        public event DistCalc_ActionEventHandler DistCalc_Action;

        private bool InterpolateCALVELIACalculation
        {
            get
            {
                // Defaults to interpolation. Only a setting equal to FALSE, in any letter case,
                // turns it off, and a read or conversion error leaves it on.
                bool returnValue = true;
                try
                {
                    returnValue = Conversions.ToBoolean(Interaction.IIf(Strings.UCase(
                        Conversions.ToString(
                            RegistrySettingsAdapter.GetCurrentUserAppVarSetting("WEBAUTOROUTE_INTERPOLATE_CALVELIA_CALC"))) == "FALSE", false, true));
                }
                catch (Exception ex)
                {
                }
                return returnValue;
            }
        }

        public CALVELIADistanceCalculator(clsAutorouteStartData AutorouteStartData)
        {
            _AutorouteStartData = AutorouteStartData;
            _MetDir = AutorouteStartData.MetDirectoryPath;

            // Appends a backslash only when one is missing, so Met and Met\ both become Met\.
            if (!_MetDir.EndsWith(@"\"))
            {
                _MetDir += "\\";
            }
            // Read once here, so later changes to the registry value do not affect this instance.
            _Interpolate = InterpolateCALVELIACalculation;
        }

        public DateTime GetCALVELIAWindTime(clsAutorouteStartData AutorouteStartData)
        {
            // STD is returned unchanged if no six-hour step up to 60 hours after midnight of the
            // STD date lies after the midpoint.
            DateTime returnValue = AutorouteStartData.STD;

            try
            {
                // Estimated mid-route time: STD plus half the great-circle time from departure to
                // destination at the route speed, added as minutes.
                DateTime W2ToD = AutorouteStartData.STD.AddMinutes(AutorouteStartData.ADEP.Position.GCTimeToPos(AutorouteStartData.DEST.Position, AutorouteStartData.Speed) / 2d);
                DateTime Now = AutorouteStartData.STD.Date;

                // Walks six-hour steps from midnight of the STD date, 0 to 60 hours, and stops at
                // the first step strictly after the midpoint.
                for (int idx = 0; idx <= 60; idx += 6)
                {
                    Now = AutorouteStartData.STD.Date.AddHours(idx);
                    if (Now > W2ToD)
                    {
                        // Taken only when the midpoint is before midnight of the STD date, as
                        // there is no earlier step to compare.
                        if (idx == 0)
                        {
                            returnValue = Now;
                        }
                        else
                        {
                            DateTime TimePast = AutorouteStartData.STD.Date.AddHours(idx - 6);
                            // Picks the nearer of the two surrounding steps, and a tie goes to the
                            // later one. A midpoint of 14:59 gives 12:00 (2:59 against 3:01), and
                            // 15:00 gives 18:00. A midpoint of exactly 12:00 is not after the
                            // 12:00 step, so 18:00 is tested against 12:00, and 12:00 wins.
                            if (W2ToD.Subtract(TimePast) < Now.Subtract(W2ToD))
                            {
                                returnValue = TimePast;
                            }
                            else
                            {
                                returnValue = Now;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown as a plain Exception whose message is the full text of the
                // original, as in most methods of this class.
                throw new Exception(ex.ToString());
            }

            return returnValue;
        }

        public int GetESADFL(int FL)
        {
            int returnValue = 0;

            try
            {
                // Levels at or below 50, or at or above 530, are clamped to the table ends.
                if (FL <= 50)
                {
                    returnValue = 50;
                }
                else if (FL >= 530)
                {
                    returnValue = 530;
                }
                else
                {
                    // Snaps to the nearest table level, and a tie goes to the higher one: 110
                    // gives 100 (10 against 30), and 120 gives 140 (20 against 20). idx - 1 is
                    // valid because the first entry, 50, is never above an FL that reached this
                    // branch.
                    List<int> FlArr = new List<int>() { 50, 100, 140, 180, 240, 300, 340, 390, 450, 530 };
                    for (int idx = 0, loopTo = FlArr.Count - 1; idx <= loopTo; idx++)
                    {
                        if (FlArr[idx] == FL)
                        {
                            returnValue = FL;
                            break;
                        }
                        else if (FlArr[idx] > FL)
                        {
                            if (FL - FlArr[idx - 1] < FlArr[idx] - FL)
                            {
                                returnValue = FlArr[idx - 1];
                            }
                            else
                            {
                                returnValue = FlArr[idx];
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return returnValue;
        }

        internal DateTime GetETO(clsAutoRouteSegment ARSegment)
        {
            // Stays at the default DateTime when the segment has no start position.
            DateTime Eto = new DateTime();

            try
            {
                if (ARSegment.FromPoint != null && ARSegment.FromPoint.Position != null)
                {
                    if (_Interpolate)
                    {
                        // Time over the segment start: STD plus the great-circle time from
                        // departure to that point at the route speed.
                        Eto = _AutorouteStartData.STD.AddMinutes(_AutorouteStartData.ADEP.Position.GCTimeToPos(GetPosition(ARSegment.FromPoint.Position), _AutorouteStartData.Speed));
                    }
                    else
                    {
                        // Without interpolation, every segment shares the single mid-route wind
                        // time.
                        Eto = GetCALVELIAWindTime((clsAutorouteStartData)_AutorouteStartData);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return Eto;
        }

        internal int GetFL()
        {
            try
            {
                // Raw level with interpolation, otherwise the nearest table level from GetESADFL.
                if (_Interpolate)
                {
                    return _AutorouteStartData.Flightlevel;
                }
                else
                {
                    return GetESADFL(_AutorouteStartData.Flightlevel);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        internal CALVELIA.CALVELIAController GetCALVELIAController()
        {
            // Built on first use with the met directory and mode that the constructor set, then
            // reused by every later call.
            if (_CALVELIACtrl == null)
            {
                _CALVELIACtrl = new CALVELIA.CALVELIAController(_MetDir, _Interpolate);
            }

            return _CALVELIACtrl;
        }

        public override void CalcDist(clsAutoRouteSegment ARSegment, bool AllowCalculatingAllSegments = false)
        {
            try
            {
                // NAT and SRS segments are skipped unless AllowCalculatingAllSegments is set, and
                // their Dist is left unchanged.
                if (AllowCalculatingAllSegments || !(ARSegment.Type == ASType.NAT || ARSegment.Type == ASType.SRS))
                {
                    CalcCALVELIADist(ARSegment, GetFL(), GetETO(ARSegment));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        internal void CalcCALVELIADist(clsAutoRouteSegment ARSegment, int FL, DateTime ETO)
        {
            try
            {
                // Argument order is from and to latitude, then from and to longitude, then level,
                // time and speed.
                CALVELIA.clsCALVELIA CALVELIACalc = new CALVELIA.clsCALVELIA(ARSegment.FromPoint.Position.Latitude, ARSegment.ToPoint.Position.Latitude, ARSegment.FromPoint.Position.Longitude, ARSegment.ToPoint.Position.Longitude, FL, ETO, _AutorouteStartData.Speed);
                // The controller fills the element's CALVELIA value, which is copied to Dist as
                // is. Unlike the batch overload, a zero result is not replaced by great-circle
                // distance here.
                GetCALVELIAController().CalculateCALVELIA(ref CALVELIACalc);
                ARSegment.Dist = CALVELIACalc.CALVELIA;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Calculates the CALVELIA (Equivalent Still Air Distance) for all valid route segments.
        /// </summary>
        /// <param name="ARSegmentList">Active route segments dictionary</param>
        /// <param name="AllowCalculatingAllSegments">Calculate CALVELIA for all segments including special routes (SRS, NAT)</param>
        public override void CalcDist(Dictionary<string, clsAutoRouteSegment> ARSegmentList, bool AllowCalculatingAllSegments = false)
        {
            List<CALVELIA.clsCALVELIA> calveliaElementList = new List<CALVELIA.clsCALVELIA>();
            try
            {
                // create list for faster random access
                List<clsAutoRouteSegment> activeArSegmentlist = new List<clsAutoRouteSegment>(ARSegmentList.Values);

                // Elements are built in the dictionary's value order for every segment with both
                // positions, NAT and SRS included. The type filter is applied only when results
                // are written back.
                calveliaElementList = GetCALVELIAElements(ref ARSegmentList);
                //Send elements to CALVELIA-Controller for calculation
                CalcCALVELIADist(calveliaElementList); 

                // Results are matched to segments by index, which holds only when no segment was
                // dropped for a missing point. Otherwise the whole batch fails. An empty
                // dictionary gives two empty lists and changes nothing.
                if (activeArSegmentlist.Count == calveliaElementList.Count)
                {
                    for (int i = 0, loopTo = calveliaElementList.Count - 1; i <= loopTo; i++)
                    {
                        if (AllowCalculatingAllSegments || !(activeArSegmentlist[i].Type == ASType.NAT || activeArSegmentlist[i].Type == ASType.SRS))
                        {
                            activeArSegmentlist[i].Dist = calveliaElementList[i].CALVELIA;
                            // A zero CALVELIA is treated as no result and replaced by the great-circle
                            // distance.
                            if (activeArSegmentlist[i].Dist == 0.0d)
                            {
                                activeArSegmentlist[i].Dist = CalculateDistance(activeArSegmentlist[i].FromPoint, activeArSegmentlist[i].ToPoint);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Error calculating CALVELIA distance - Number of elements in the ARSegmentValues list doesn't match the number of elements in the CALVELIAElementList");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Great-circle distance between the two points, used as the fallback for zero batch
        /// results.
        /// </summary>
        private double CalculateDistance(IPoint fromPoint, IPoint toPoint)
        {
            return CalculateDistance(fromPoint.Position, toPoint.Position);
        }

        private double CalculateDistance(ISphericalCoordinate fromPosition, ISphericalCoordinate toPosition)
        {
            return GetPosition(fromPosition).GCDistanceTo(GetPosition(toPosition));
        }

        private List<clsCALVELIA> GetCALVELIAElements(ref Dictionary<string, clsAutoRouteSegment> ARSegmentList)
        {
            DateTime Eto = default(DateTime);
            int flightLevel;
            clsCALVELIA calveliaElement;

            List<clsCALVELIA> calveliaElementList = new List<clsCALVELIA>();
            try
            {
                // An empty dictionary returns an empty list without raising any progress message.
                if (ARSegmentList.Count > 0)
                {
                    if (_Interpolate)
                    {
                        DistCalc_Action?.Invoke("Calculating CALVELIA distances");
                        // With interpolation, the raw level is used and the time is set per
                        // segment in the loop below.
                        flightLevel = _AutorouteStartData.Flightlevel;
                    }
                    else
                    {
                        DistCalc_Action?.Invoke("Calculating CALVELIA distances");
                        DistCalc_Action?.Invoke("Finding ESADFL from FlightLevel: " + _AutorouteStartData.Flightlevel.ToString());
                        // Without interpolation, the snapped level and the wind time are computed
                        // once and shared by every element.
                        flightLevel = GetESADFL(_AutorouteStartData.Flightlevel);
                        DistCalc_Action?.Invoke("ESADFL found: " + flightLevel.ToString());
                        Eto = GetCALVELIAWindTime((clsAutorouteStartData)_AutorouteStartData);
                        DistCalc_Action?.Invoke("ETO found: " + Eto.ToShortDateString() + " " + Eto.ToShortTimeString());
                    }

                    foreach (var segment in ARSegmentList.Values)
                    {
                        // A segment missing either point or position gets no element, which shifts
                        // later indices and makes the caller's count check fail.
                        if (segment.FromPoint != null && segment.FromPoint.Position != null && segment.ToPoint != null && segment.ToPoint.Position != null)
                        {

                                if (_Interpolate)
                                {
                                    Eto = _AutorouteStartData.STD.AddMinutes(_AutorouteStartData.ADEP.Position.GCTimeToPos(GetPosition(segment.FromPoint.Position), _AutorouteStartData.Speed));
                                }

                            calveliaElement = new CALVELIA.clsCALVELIA(segment.FromPoint.Position.Latitude, segment.ToPoint.Position.Latitude, segment.FromPoint.Position.Longitude, segment.ToPoint.Position.Longitude, flightLevel, Eto, _AutorouteStartData.Speed);
                            calveliaElementList.Add(calveliaElement);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return calveliaElementList;
        }

        private clsPosition GetPosition(ISphericalCoordinate coordinate)
        {
            // Copies latitude and longitude into a clsPosition so the great-circle methods can be
            // called on it.
            return new clsPosition(coordinate.Latitude, coordinate.Longitude);
        }




        /// <summary>
        /// The controller fills each element's CALVELIA in place on the list that is passed in.
        /// </summary>
        private void CalcCALVELIADist(List<clsCALVELIA> CALVELIAElementList)
        {
            try
            {
                GetCALVELIAController().CalculateCALVELIA(ref CALVELIAElementList);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }
    }
}
