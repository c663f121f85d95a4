/*
 * Turns any object the map can show into one uniform map item. The constructor tests the object
 * against the known navaid, airport, procedure, route, shape and position classes in a fixed
 * order, and the first match sets the id, position, name, number, kind and default colour. Every
 * clsNAVItem subtype shares one branch, and the concrete navaid class only picks the kind and
 * colour. An object that matches no branch keeps kind Null, with no id and no position. The map
 * point, flight levels, info and cruise table are left for callers to set after construction.
 */
using System.Drawing;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;

namespace SelnoTix.Legacy.MapItems
{
    /// <summary>
    /// An item shown on the map: wraps a navigation object (Item) and takes its id, position,
    /// kind and colour from it.
    /// </summary>
    public class clsMapItem
    {
        /// <summary>
        /// The wrapped object, kept so callers can reach data the constructor does not copy.
        /// </summary>
        public object Item { get; set; }
        public MapItemType Type { get; set; }
        public string Id { get; set; }
        public string Name { get; set; } = "";
        public string Icao { get; set; } = "";
        public int Number { get; set; }
        public clsPosition Position { get; set; }
        /// <summary>
        /// The constructor never sets this, so it stays null until a caller places the item on the
        /// map picture.
        /// </summary>
        public clsMapPoint MapPoint { get; set; }
        public int MapId { get; set; }
        public Color Color { get; set; }
        public Color RouteColor { get; set; }
        public string Info { get; set; }
        public bool IsTerminal { get; set; }
        public int Flightlevel { get; set; }
        public int ATCFlightlevel { get; set; }
        public bool ChangeFL { get; set; }
        public string CurrentCruiseTable { get; set; }

        public clsMapItem(object Item)
        {
            this.Item = Item;
            // This is the default for objects that no branch below recognises; such an item also
            // keeps a null Id.
            this.Type = MapItemType.Null;
            // This test comes first, so every navaid and fix class shares the copying of id,
            // position, name, ICAO and number. The nested tests below only choose kind and colour.
            if (Item is clsNAVItem nav)
            {
                Id = nav.ID;
                Position = nav.Position;
                Name = nav.Name;
                Icao = nav.Icao;
                Number = nav.Number;
                // The subclass tests run in this order. A clsNAVItem of none of these classes gets
                // kind NAV and keeps Color's default value.
                if (Item is clsVOR) { Type = MapItemType.VOR; Color = Colors.VORColor; }
                else if (Item is clsNDB) { Type = MapItemType.NDB; Color = Colors.NDBColor; }
                else if (Item is clsTACAN) { Type = MapItemType.TACAN; Color = Colors.TACANColor; }
                else if (Item is clsRVSM) { Type = MapItemType.RVSM; Color = Colors.RVSMColor; }
                else if (Item is clsUDWP) { Type = MapItemType.UDWP; Color = Colors.UDWPColor; }
                else if (Item is clsAWYFix) { Type = MapItemType.AWYFIX; Color = Colors.AWYFixColor; }
                else Type = MapItemType.NAV;
            }
            else if (Item is clsAPT apt)
            {
                Id = apt.Id; Position = apt.Position; Name = apt.Name; Icao = apt.Icao;
                Type = MapItemType.APT; Color = Colors.APTColor;
            }
            else if (Item is clsSidData sid)
            {
                // A SID is placed at its last point and a STAR below at its first. The ?. operator
                // leaves Position null when that call returns null.
                Id = sid.ID; Position = sid.LastPoint()?.Position;
                Type = MapItemType.SID; Color = Colors.DepPointsColor;
            }
            else if (Item is clsStarData star)
            {
                Id = star.ID; Position = star.FirstPoint()?.Position;
                Type = MapItemType.STAR; Color = Colors.ArrPointsColor;
            }
            else if (Item is clsSidPoint sidPoint)
            {
                Id = sidPoint.ID; Position = sidPoint.Position; Number = sidPoint.NAVNumber;
                Type = MapItemType.SIDWP; Color = Colors.DepPointsColor;
            }
            else if (Item is clsStarPoint starPoint)
            {
                Id = starPoint.ID; Position = starPoint.Position; Number = starPoint.NAVNumber;
                Type = MapItemType.STAR; Color = Colors.ArrPointsColor;
            }
            else if (Item is clsSRSData srs)
            {
                Id = srs.Identifier; Position = srs.FirstPoint()?.Position;
                // A route flagged IsMNPSTrack gets kind MNPS, any other gets SRS, and both share
                // one colour. NavigationDataHelper sets the flag for NAT tracks.
                Type = srs.IsMNPSTrack ? MapItemType.MNPS : MapItemType.SRS; Color = Colors.SRSColor;
            }
            else if (Item is clsUserAptData userApt)
            {
                // User airports share kind and colour with database airports, but no ICAO is
                // copied, so Icao stays empty.
                Id = userApt.Id; Position = userApt.Position; Name = userApt.Name;
                Type = MapItemType.APT; Color = Colors.APTColor;
            }
            else if (Item is clsEropsData erops)
            {
                Id = erops.Id; Position = erops.Position;
                Type = MapItemType.ERops; Color = Colors.EropsCirclesColor;
            }
            else if (Item is clsRouteLine routeLine)
            {
                // A route line is keyed at its end position, while a great-circle line below is
                // keyed at its start and keeps its own colour.
                Id = routeLine.ID; Position = routeLine.EndPosition;
                Type = MapItemType.Route; Color = Colors.RouteLineDCTColor;
            }
            else if (Item is clsGreatCircleLine gcLine)
            {
                Id = gcLine.Id; Position = gcLine.StartPosition;
                Type = MapItemType.GreatCircle; Color = gcLine.Color;
            }
            else if (Item is clsBorderShape border)
            {
                // Border and FIR shapes set no position, so Position stays null for them.
                Id = border.ID; Type = MapItemType.BorderShape; Color = Colors.ChartLineColor;
            }
            else if (Item is clsFIRShape fir)
            {
                Id = fir.FIRIcao; Name = fir.Name; Type = MapItemType.FIR; Color = Colors.FIRColor;
            }
            else if (Item is clsPaxInfo paxInfo)
            {
                // Pax info, rubberband, zoom-cross, route-point and outline items set no colour,
                // so Color and RouteColor keep the default value.
                Id = paxInfo.Id; Position = paxInfo.Position; Type = MapItemType.PaxInfo;
            }
            else if (Item is clsRubberbandLine rubberband)
            {
                Id = rubberband.Id; Position = rubberband.EndPosition; Type = MapItemType.Route;
            }
            else if (Item is clsZoomCross zoomCross)
            {
                Position = zoomCross.Position; Type = MapItemType.ZoomCross;
            }
            else if (Item is clsRoutePoint routePoint)
            {
                Position = routePoint.Position; Type = MapItemType.FixPoint;
            }
            else if (Item is clsVulcAshArea)
            {
                Type = MapItemType.Outline;
            }
            else if (Item is clsPosition position)
            {
                Position = position;
                // A bare position gets a text id in the SelnoTixLatLonDecimalMinutes form with its
                // space removed. For example, 55.5 and -20.25 give "5530N 02015W", which becomes
                // "5530N02015W".
                Id = position.ToString(clsPosition.PositionFormats.SelnoTixLatLonDecimalMinutes).Replace(" ", "");
                Type = MapItemType.FixPoint;
            }
            // The route colour starts equal to the map colour. Both have public setters, so either
            // can be changed later without the other.
            RouteColor = Color;
        }

        public override string ToString()
        {
            // This is null for items that set no id, such as a zoom cross, a route point or an
            // unrecognised object.
            return Id;
        }
    }
}
