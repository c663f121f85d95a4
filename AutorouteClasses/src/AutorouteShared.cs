using System;
using log4net;
using System.Collections.Generic;

using SelnoTix;
using SelnoTix.Domain.ASInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Legacy;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase;
using SelnoTix.NavigationDatabase.Route;
using SelnoTix.Legacy.Navigation;

namespace AutorouteClasses
{
    /// <summary>
    /// This Static class represents all information necessary for doing
    /// an autoroute search.
    /// </summary>
    public class AutorouteShared
    {
        /// <summary>
        /// Cancellation flag.
        /// </summary>
        public static bool Cancelled;

        #region "Static Cache"
        
        /// <summary>
        /// Static cache of the NAV Dataset objects for various dates.
        /// </summary>
        private static Dictionary<DateTime, INAVDataSet> m_NAVDataSets = new Dictionary<DateTime, INAVDataSet>();

        /// <summary>
        /// Lock object for the method below.
        /// </summary>
        private static object m_NAVDataSets_LockObject = new Object();

        /// <summary>
        /// Get the NAV Cycle object for a given date by date.
        /// Searching in a dictionary will always be more efficient,
        /// then going back and asking the EApplication object on each
        /// invocation for instance.
        /// </summary>
        /// <param name="DateValue">The date to get the cycle for</param>
        /// <returns></returns>
        private static INAVDataSet GetNAVCycleFromDate(DateTime DateValue) {
            // Obtain lock for modifying the static cache.
            lock (m_NAVDataSets_LockObject) {
                // The cache is keyed by the exact DateTime, including its time part, so two times
                // on the same day each make their own lookup and entry.
                if (!m_NAVDataSets.ContainsKey(DateValue)) {
                    // The lookup runs while the lock is held, so parallel callers wait for it;
                    // whatever it returns, null included, is stored and served for that date from
                    // then on.
                    m_NAVDataSets.Add(DateValue, EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(DateValue, false));
                }

                // Entries are never removed, so the cache grows by one per distinct date asked
                // for.
                return m_NAVDataSets[DateValue];
            }
        }
        #endregion
        

        /// <summary>
        /// Some SID Tables may not be used due to licensing issues,
        /// hence we have to disable raising of events if we'd like
        /// to use those SIDs.
        /// </summary>
        public static bool RaiseActionEvents = true;

        /// <summary>
        /// Gets the Log4Net ILog interface for logging messages.
        /// </summary>
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(AutorouteShared));


        #region "Action Events"
        /// <summary>
        /// Action event handler, for when autoroute search starts and rates
        /// are specified.
        /// </summary>
        /// <param name="Action"></param>
        public delegate void Autoroute_ActionEventHandler(string Action);

        /// <summary>
        /// Raised with a text describing the action.
        /// </summary>
        public static event Autoroute_ActionEventHandler Autoroute_Action;
        #endregion

        #region "Cruise Tables"

        /// <summary>
        /// List of Cruise Tables, indexed by FIR.
        /// </summary>
        public static Dictionary<string,string> CruiseTableList = new Dictionary<string, string>();

        #endregion

        #region "Trace Route Creation"
        /// <summary>
        /// Calculate total distance for a route.
        /// </summary>
        /// <param name="AutorouteStartData"></param>
        /// <param name="Route"></param>
        public static void CalculateRouteDistance(clsAutorouteStartDataBaseClass AutorouteStartData, clsRoute Route)
        {
            // Distance is summed leg by leg along the route, starting at ADEP.
            double TotalDist = 0;
            clsAutoRouteSegment TempSeg = null;

            try
            {
                if (Route.RouteStart != null && Route.RouteStart.Count > 0)
                {
                    // A zero-length ADEP-to-ADEP seed segment, so the first leg below starts at
                    // ADEP's position.
                    TempSeg = new clsAutoRouteSegment(AutorouteStartData.ADEP.Id, AutorouteStartData.ADEP.Position, 0,
                        AutorouteStartData.ADEP.Id, AutorouteStartData.ADEP.Position, 0,
                        AutorouteStartData.CalcMethod, AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel,
                        ASType.DCT);

                    for (int i = 0; i <= Route.RouteStart.Count - 1; i++)
                    {
                        // Each leg runs from the previous leg's end to this start item, so the
                        // first leg is ADEP to RouteStart[0].
                        TempSeg = new clsAutoRouteSegment(TempSeg.SlutId, TempSeg.SlutPos, 0, Route.RouteStart[i].Id,
                            Route.RouteStart[i].SlutPos, 0, AutorouteStartData.CalcMethod,
                            AutorouteStartData.Flightlevel, AutorouteStartData.ATCFlightlevel, ASType.DCT);

                        // CalcDist is expected to fill TempSeg.Dist; the calculator depends on
                        // CalcMethod.
                        AutorouteStartData.GetDistanceCalculator().CalcDist(TempSeg);



                        TotalDist = TotalDist + TempSeg.Dist;
                    }
                }

                if (Route.RouteSegments != null && Route.RouteSegments.Count > 0)
                {
                    // With no start items the segments still chain from ADEP; with start items
                    // they continue from the last start item.
                    if (TempSeg == null)
                    {
                        TempSeg = new clsAutoRouteSegment(AutorouteStartData.ADEP.Id, AutorouteStartData.ADEP.Position, 0,
                            AutorouteStartData.ADEP.Id, AutorouteStartData.ADEP.Position, 0,
                            AutorouteStartData.CalcMethod, AutorouteStartData.Flightlevel,
                            AutorouteStartData.ATCFlightlevel, ASType.DCT);
                    }

                    for (int i = 0; i <= Route.RouteSegments.Count - 1; i++)
                    {
                        // Each leg ends at the segment's start point; the last segment's own
                        // length is added after the loop. Example: ADEP, then segments A-B and
                        // B-C, sum ADEP-A plus A-B plus B-C.
                        TempSeg = new clsAutoRouteSegment(TempSeg.SlutId, TempSeg.SlutPos, 0,
                            Route.RouteSegments[i].StartId, Route.RouteSegments[i].StartPos, 0,
                            AutorouteStartData.CalcMethod, AutorouteStartData.Flightlevel,
                            AutorouteStartData.ATCFlightlevel, ASType.DCT);

                        AutorouteStartData.GetDistanceCalculator().CalcDist(TempSeg);

                        TotalDist = TotalDist + TempSeg.Dist;
                    }

                    TempSeg = new clsAutoRouteSegment(TempSeg.SlutId, TempSeg.SlutPos, 0,
                        Route.RouteSegments[Route.RouteSegments.Count - 1].SlutId,
                        Route.RouteSegments[Route.RouteSegments.Count - 1].SlutPos, 0,
                        AutorouteStartData.CalcMethod, AutorouteStartData.Flightlevel,
                        AutorouteStartData.ATCFlightlevel, ASType.DCT);

                    AutorouteStartData.GetDistanceCalculator().CalcDist(TempSeg);

                    TotalDist = TotalDist + TempSeg.Dist;
                }

                // RouteDistance is only written on success; with no start items and no segments it
                // becomes 0.
                Route.RouteDistance = TotalDist;
            }

            catch (Exception ex)
            {
                // The original exception's text is kept in the message, but its type is lost.
                throw new Exception(ex.ToString());
            }

        }
        #endregion
    }
}
