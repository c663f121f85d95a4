/*
 * The map's item kinds, symbol sizes, one-way icon kinds and fixed drawing colours. The shape
 * classes use MapItemSize as a pixel diameter and Colors for defaults such as the great-circle
 * line colour.
 */
using System.Drawing;

namespace SelnoTix.Legacy.MapItems
{
    public enum MapItemType
    {
        /// <summary>
        /// Null is first, so it is the value 0 and the default of an unset MapItemType. Spellings
        /// that differ only in case or underscores, such as AWYFIX, AWYFix, AWY_Fix and AwyFix, are
        /// separate values, and a comparison matches only the exact one.
        /// </summary>
        Null, APT, Airport, AirWay, AWYFIX, AWYFix, AWY_Fix, AwyFix, FixPoint, waypoint, NAV, NAVAndAirwayCrossing,
        VOR, VORDME, NDB, TACAN, Tacan, NAVTACAN, DMETACPoint, RVSM, PublishedRVSMPoint, UDWP, SID, Sid, SIDWP, STAR, Star,
        SRS, MNPS, MNPS_PLOG_Fix, NOPTrack, Route, DctRWY, GreatCircle, LVTP, Upper, Stay, ASTAT, ESTAT, ERops, ETOPS,
        FIR, FirChart, BorderPolygon, BorderShape, Outline, RestrictedAirspace, RVSMChart, PaxInfo, BullsEye, FreeText,
        MapLabel, FastRoutingLabel, ZoomCross
    }

    /// <summary>Map item sizes; the value is the symbol diameter in pixels.</summary>
    public enum MapItemSize
    {
        /// <summary>
        /// Steps of 2 pixels from 6 to 14. clsCircle casts the value to int, so Normal gives an
        /// 8-pixel circle.
        /// </summary>
        Small = 6, Normal = 8, Big = 10, Large = 12, Detailed = 14
    }

    public enum OnewayIconTypes
    {
        /// <summary>
        /// Empty is the 0 value and so the default.
        /// </summary>
        Empty, Up, Down, Left, Right, Closed
    }

    /// <summary>The colours the map draws its item kinds in.</summary>
    public static class Colors
    {
        /// <summary>
        /// Each property returns the same System.Drawing colour on every read, and nothing here can
        /// be changed at run time.
        /// </summary>
        public static Color APTColor => Color.Blue;
        public static Color AWYColor => Color.Gray;
        public static Color AWYFixColor => Color.DarkGreen;
        public static Color NDBColor => Color.Purple;
        public static Color VORColor => Color.DarkBlue;
        public static Color TACANColor => Color.SteelBlue;
        public static Color RVSMColor => Color.DarkOrange;
        public static Color UDWPColor => Color.Magenta;
        public static Color SRSColor => Color.DarkCyan;
        public static Color ConnectingSRSColor => Color.CadetBlue;
        public static Color ConnectingAwyColor => Color.DarkGray;
        public static Color DepPointsColor => Color.Green;
        public static Color ArrPointsColor => Color.Red;
        public static Color EropsCirclesColor => Color.Orange;
        public static Color FIRColor => Color.LightSlateGray;
        public static Color GreatCircleColor => Color.Red;
        public static Color GridLineColor => Color.LightGray;
        public static Color GridMoraColor => Color.SaddleBrown;
        public static Color OppositeNATColor => Color.Olive;
        public static Color OppositeTrackLabelColor => Color.DarkOliveGreen;
        public static Color PriceCalcRouteLineColor => Color.Goldenrod;
        public static Color RouteLineAWYColor => Color.Black;
        public static Color RouteLineDCTColor => Color.DimGray;
        public static Color ChartColor => Color.Beige;
        public static Color ChartLineColor => Color.Tan;
        public static Color WaterColor => Color.LightBlue;
    }
}
