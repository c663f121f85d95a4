/*
 * Holds static state and helpers for the fast-routing data: the current map item and the map's
 * corner points and positions, load flags, fixed defaults, speed and altitude conversions, and
 * list helpers. The sorted-insert helpers build lists ordered by ascending distance. The
 * comparison helpers treat a map item and an IPoint as the same place only when the identifier
 * matches and then the position matches. Every member is static, so all callers share one copy.
 */
using System;
using System.Collections.Generic;

using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;





using System.Linq;


namespace PPSData.FastroutingData
{
    public class Common
    {
        #region Properties

        /// <summary>
        /// These public statics are read and written by any caller, with no locking around them.
        /// </summary>
        public static clsMapItem CurrentItem;
        public static MapItemSize ItemSize { get; set; }

        public static clsMapPoint BottomLeftPoint { get; set; }
        public static clsPosition BottomLeftPosition { get; set; }

        public static clsMapPoint TopRightPoint { get; set; }
        public static clsPosition TopRightPosition { get; set; }
        #endregion

        #region Conversion functions

        /// <summary>
        /// Divides by 1.852 and rounds half to even, which is Math.Round's default: 100 gives
        /// 53.996, returned as 54. Each conversion here rethrows a failure as a plain Exception
        /// whose message is the original's text, so the inner exception is not kept.
        /// </summary>
        public static int GetSpeedKmt(int Speed)
        {
            try
            {
                return (int)System.Math.Round(System.Math.Round((double)(Speed / 1.852), 0));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Multiplies by 1.852 and rounds: 100 gives 185.2, returned as 185.
        /// </summary>
        public static int GetSpeedKnots(int Speed)
        {
            try
            {
                return (int)System.Math.Round(System.Math.Round(1.852 * Speed, 0));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Multiplies FL by 100 and by 0.3048, rounds, divides by ten, then rounds again: FL 350
        /// gives 10668, then 1066.8, returned as 1067.
        /// </summary>
        public static int GetAltitudeMeters(int FL)
        {
            try
            {
                return (int)System.Math.Round(System.Math.Round(0.3048 * FL * 100, 0) / 10);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Divides by 0.3048 and by 100, rounds, then multiplies by ten. 1067 gives 35.0066, then
        /// 35, returned as 350, which reverses GetAltitudeMeters; 10668 yields 3500.
        /// </summary>
        public static int GetFL(int AltitudeMeters)
        {
            try
            {
                return (int)System.Math.Round(System.Math.Round(AltitudeMeters / 0.3048 / 100, 0) * 10);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// The load switches start off and EnableAutoRoute starts on; unlike the Default values
        /// below, their setters are public.
        /// </summary>
        public static bool LoadAll { get; set; } = false;
        public static bool LoadAllApts { get; set; } = false;
        public static bool LoadAllAirWays { get; set; } = false;
        public static bool EnableAutoRoute { get; set; } = true;

        /// <summary>
        /// These defaults have private setters and only their initializers assign them, so outside
        /// code can read but not change them. DefaultSettings can likewise be replaced only inside
        /// Common, though its contents stay writable.
        /// </summary>
        public static bool DefaultCDR2Closed { get; private set; } = true;
        public static int DefaultMaxDepDestAirwayDist { get; private set; } = 200;
        public static CalcMethod DefaultDistCalcMethod { get; private set; } = CalcMethod.Distance;
        public static int DefaultGCRouteDistanceBuffer { get; private set; } = 200;
        public static double DefaultGCRouteCourseBuffer { get; private set; } = 80d;
        public static int DefaultMaxSRSCourseDiff { get; private set; } = 50;
        public static int DefaultMaxSRSDistanceDiff { get; private set; } = 50;
        public static int DefaultAutorouteMaxRouteDistFactor { get; private set; } = 30;
        public static int DefaultAutorouteMaxCourseDiff { get; private set; } = 70;
        public static int DefaultAutorouteArrDist { get; private set; } = 100;
        public static int DefaultAutorouteStarArrDist { get; private set; } = 25;
        public static bool DefaultLoadNAT { get; private set; } = true;
        public static bool DefaultAutorouteUseLowerAwysNearDest { get; private set; } = true;
        public static bool DefaultDrawErops60 { get; private set; } = true;
        public static bool DefaultDrawErops120 { get; private set; } = true;

        public static Dictionary<string, object> DefaultSettings { get; private set; } = new Dictionary<string, object>();

        #region Helper methods
        /// <summary>
        /// Writes StartData's static STDDate, so the new date is seen by every reader of that
        /// value; failures are wrapped with the inner exception kept.
        /// </summary>
        public static void SetSTDDate(DateTime STDDate)
        {
            try
            {
                StartData.STDDate = STDDate;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }

        #endregion Helper methods

        #region List methods

        /// <summary>
        /// Inserts before the first entry with a strictly greater distance, keeping the list
        /// ascending, and equal distances land after existing ones. With values 1, 3, 3, 5, a new 3
        /// goes in at index 3, just before the 5. A null list or item is ignored silently. The scan
        /// is linear, so each insert costs O(n).
        /// </summary>
        public static void AddToSortList(clsMapItem mapItem, double distance, ref List<KeyValuePair<clsMapItem, double>> list)
        {
            try
            {
                if (list == null || mapItem == null)
                {
                    return;
                }
                var newItem = new KeyValuePair<clsMapItem, double>(mapItem, distance);
                int i;
                for (i = 0; i <= list.Count - 1; i++)
                {
                    if (list[i].Value > newItem.Value)
                    {
                        break;
                    }
                }
                list.Insert(i, newItem);
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - AddToSortDictionary", ex);
            }
        }

        /// <summary>
        /// Same ordered insertion as the clsMapItem overload, applied to IPoint entries.
        /// </summary>
        public static void AddToSortList(IPoint point, double distance, ref List<KeyValuePair<IPoint, double>> list)
        {
            try
            {
                if (list == null || point == null) {
                    return;
                }
                var newItem = new KeyValuePair<IPoint, double>(point, distance);
                int i;
                for (i = 0; i <= list.Count - 1; i++)
                {
                    if (list[i].Value > newItem.Value)
                    {
                        break;
                    }
                }
                list.Insert(i, newItem);
            }
            catch (Exception ex)
            {
                throw new Exception("clsMap - AddToSortDictionary", ex);
            }
        }

        /// <summary>
        /// Returns false for a null or empty list or a null item; otherwise each element's Equals
        /// decides, following whatever equality clsMapItem defines.
        /// </summary>
        public static bool ListContainsMapItem(List<clsMapItem> list, clsMapItem mapItem)
        {
            if (list == null || !list.Any() || mapItem == null)
            {
                return false;
            }
            foreach (clsMapItem item in list)
            {
                if (item.Equals(mapItem))
                    return true;
            }
            return false;
        }

        public static bool ListContainsPoint(List<clsMapItem> list, IPoint point)
        {
            if (list == null || !list.Any() || point == null)
            {
                return false;
            }
            foreach (clsMapItem item in list)
            {
                if (CompareMapItemWithPoint(item, point))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Positions are compared only after Id equals point.Identifier, so both must match for a
        /// true result.
        /// </summary>
        public static bool CompareMapItemWithPoint(clsMapItem mapItem, IPoint point)
        {
            if (mapItem == null || point == null)
            {
                return false;
            }
            if (mapItem.Id.Equals(point.Identifier))
            {
                if (ComparePositions(mapItem.Position, point.Position))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each overload rebuilds any ISphericalCoordinate as a clsPosition from its latitude and
        /// longitude, so all three compare through clsPosition.Equals; a null on either side
        /// returns false.
        /// </summary>
        public static bool ComparePositions(ISphericalCoordinate position, ISphericalCoordinate otherPosition)
        {
            if (position == null || otherPosition == null)
                return false;
            var pos1 = new clsPosition(position.Latitude,position.Longitude);
            var pos2 = new clsPosition(otherPosition.Latitude, otherPosition.Longitude);
            return pos1.Equals(pos2);
        }
        public static bool ComparePositions(clsPosition position, ISphericalCoordinate otherPosition)
        {
            if (position == null || otherPosition == null)
                return false;
            var pos2 = new clsPosition(otherPosition.Latitude, otherPosition.Longitude);
            return position.Equals(pos2);
        }

        public static bool ComparePositions(ISphericalCoordinate position, clsPosition otherPosition)
        {
            if (position == null || otherPosition == null)
                return false;
            var pos1 = new clsPosition(position.Latitude, position.Longitude);
            return pos1.Equals(otherPosition);
        }
        #endregion
    }
}
