/*
 * Plain data objects for the map: circles, labels, route, great-circle, rubber-band and grid
 * lines, border and FIR polygons, and point items for alternates, pax info and user data. Most
 * take every value in the constructor and expose private setters, so they are fixed once built; a
 * few have public setters. Positions are kept as clsPosition, and only clsCircle and clsLabel hold
 * picture pixels. clsWorldShape is the one shared state, a static flag set by Initialize.
 */
using System.Collections.Generic;
using System.Drawing;
using SelnoTix.Legacy.Navigation;

namespace SelnoTix.Legacy.MapItems
{
    /// <summary>The shown world region; WorldDatum is 1 when the region spans the 180th meridian, else 0.</summary>
    public class clsWorldShape
    {
        /// <summary>
        /// Static, so one value holds for the whole process. It reads 0 until Initialize runs, and
        /// each later call overwrites it.
        /// </summary>
        public static int WorldDatum { get; private set; }

        public static void Initialize(clsPosition BottomLeftPosition, clsPosition TopRightPosition)
        {
            // Bottom-left longitude 170 with top-right -170 gives 1, because the left edge lies
            // east of the right. Longitudes 10 and 30 give 0, and equal longitudes also give 0.
            WorldDatum = BottomLeftPosition.Longitude > TopRightPosition.Longitude ? 1 : 0;
        }
    }

    /// <summary>A circle on the map picture around Center with diameter SizeInPixels.</summary>
    public class clsCircle
    {
        public Point Center { get; private set; }
        public int SizeInPixels { get; private set; }

        public clsCircle(clsMapPoint Center, int SizeInPixels)
        {
            // The x and y of the map point are copied into a new System.Drawing.Point, so later
            // changes to the map point do not move the circle.
            this.Center = new Point(Center.x, Center.y);
            this.SizeInPixels = SizeInPixels;
        }

        /// <summary>The item size gives the diameter in pixels.</summary>
        public clsCircle(clsMapPoint Center, MapItemSize Size)
            : this(Center, (int)Size)
        {
        }

        public Point TopLeft
        {
            // Uses integer division. Diameter 8 at (100, 50) gives (96, 46), and an odd diameter 7
            // halves to 3, giving (97, 47).
            get { return new Point(Center.X - SizeInPixels / 2, Center.Y - SizeInPixels / 2); }
        }
    }

    /// <summary>A text label at a picture location.</summary>
    public class clsLabel
    {
        public Point Location { get; private set; }
        public string Text { get; private set; }
        public int Size { get; private set; }
        public bool ShowRectangle { get; private set; }
        public Point LocationTrim { get; private set; }
        public Color BackColor { get; private set; }

        /// <summary>
        /// All six values are fixed here, so a label cannot be changed afterwards, only replaced.
        /// </summary>
        public clsLabel(Point Location, string Text, int Size, bool ShowRectangle, Point LocationTrim, Color BackColor)
        {
            this.Location = Location;
            this.Text = Text;
            this.Size = Size;
            this.ShowRectangle = ShowRectangle;
            this.LocationTrim = LocationTrim;
            this.BackColor = BackColor;
        }
    }

    /// <summary>A straight route leg between two positions.</summary>
    public class clsRouteLine
    {
        public clsPosition StartPosition { get; private set; }
        public clsPosition EndPosition { get; private set; }
        public string ID { get; private set; }

        public clsRouteLine(clsPosition StartPosition, clsPosition EndPosition, string ID)
        {
            this.StartPosition = StartPosition;
            this.EndPosition = EndPosition;
            this.ID = ID;
        }
    }

    /// <summary>A great-circle line between two positions.</summary>
    public class clsGreatCircleLine
    {
        public clsPosition StartPosition { get; private set; }
        public clsPosition EndPosition { get; private set; }
        public string Id { get; private set; }
        public Color Color { get; private set; }

        /// <summary>
        /// Without a colour, the line takes Colors.GreatCircleColor.
        /// </summary>
        public clsGreatCircleLine(clsPosition StartPosition, clsPosition EndPosition, string Id)
            : this(StartPosition, EndPosition, Id, Colors.GreatCircleColor)
        {
        }

        public clsGreatCircleLine(clsPosition StartPosition, clsPosition EndPosition, string Id, Color Color)
        {
            this.StartPosition = StartPosition;
            this.EndPosition = EndPosition;
            this.Id = Id;
            this.Color = Color;
        }
    }

    /// <summary>The line drawn while the user drags on the map.</summary>
    public class clsRubberbandLine
    {
        public clsPosition StartPosition { get; private set; }
        public clsPosition EndPosition { get; private set; }
        public string Id { get; private set; }

        public clsRubberbandLine(clsPosition StartPosition, clsPosition EndPosition, string Id)
        {
            this.StartPosition = StartPosition;
            this.EndPosition = EndPosition;
            this.Id = Id;
        }
    }

    /// <summary>The cross marking a zoom centre.</summary>
    public class clsZoomCross
    {
        public clsPosition Position { get; private set; }

        public clsZoomCross(clsPosition Position)
        {
            this.Position = Position;
        }
    }

    /// <summary>A marked point of the route.</summary>
    public class clsRoutePoint
    {
        public clsPosition Position { get; private set; }

        public clsRoutePoint(clsPosition Position)
        {
            this.Position = Position;
        }
    }

    /// <summary>A latitude or longitude grid line with its label.</summary>
    public class clsGridLine
    {
        /// <summary>
        /// The array reference is stored as given, so later changes to the caller's array show in
        /// the grid line.
        /// </summary>
        public clsPosition[] Positions { get; private set; }
        public string Id { get; private set; }

        public clsGridLine(clsPosition[] Positions, string Id)
        {
            this.Positions = Positions;
            this.Id = Id;
        }
    }

    /// <summary>A country border polygon.</summary>
    public class clsBorderShape
    {
        public List<clsPosition> Positions { get; private set; }
        /// <summary>
        /// ID alone has a public setter and can be set after construction. The positions list is
        /// the caller's own instance.
        /// </summary>
        public string ID { get; set; }

        public clsBorderShape(List<clsPosition> Positions)
        {
            this.Positions = Positions;
        }
    }

    /// <summary>A FIR boundary with its name and level limits.</summary>
    public class clsFIRShape
    {
        public string Name { get; private set; }
        public string FIRIcao { get; private set; }
        public string Id { get; private set; }
        public string LowerLimit { get; private set; }
        public string UpperLimit { get; private set; }
        public List<clsPosition> Positions { get; private set; }

        public clsFIRShape(string Name, string FIRIcao, string Id, string LowerLimit, string UpperLimit, List<clsPosition> Positions)
        {
            this.Name = Name;
            this.FIRIcao = FIRIcao;
            this.Id = Id;
            this.LowerLimit = LowerLimit;
            this.UpperLimit = UpperLimit;
            this.Positions = Positions;
        }
    }

    /// <summary>An ETOPS/EROPS alternate airport.</summary>
    public class clsEropsData
    {
        public string Id { get; set; }
        public clsPosition Position { get; set; }

        public clsEropsData(string Id)
        {
            // A null Id becomes empty, and surrounding spaces are removed, so " ABCD " and "ABCD"
            // end up equal.
            this.Id = (Id ?? "").Trim();
        }

        public clsEropsData(string Id, clsPosition Position)
            : this(Id)
        {
            // Runs after the Id constructor, so Id is already trimmed. With the one-argument
            // constructor, Position stays null.
            this.Position = Position;
        }
    }

    /// <summary>A volcanic ash area of one concentration, drawn as shapes.</summary>
    public class clsVulcAshArea
    {
        /// <summary>
        /// Both start non-null, so shapes can be added and the concentration read without a null
        /// check.
        /// </summary>
        public string Concentration { get; set; } = "";
        public List<clsMapShape> MapShapes { get; set; } = new List<clsMapShape>();
    }

    /// <summary>A user drawing (bulls-eye, arc) at a position with a radial and distance (NM).</summary>
    public class clsUserGraphics
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public clsPosition Position { get; set; }
        public double Radial { get; set; }
        public double Distance { get; set; }
    }

    /// <summary>A passenger-information text (city or ocean) at a position.</summary>
    public class clsPaxInfo
    {
        public string Id { get; private set; }
        public string Type { get; private set; }
        public string Text1 { get; private set; }
        public string Text2 { get; private set; }
        public clsPosition Position { get; private set; }

        public clsPaxInfo(string Id, string Type, string Text1, string Text2, double Lat, double Lon)
        {
            this.Id = Id;
            this.Type = Type;
            this.Text1 = Text1;
            this.Text2 = Text2;
            // Lat and Lon are wrapped in a new clsPosition, which is the only form the position is
            // kept in.
            this.Position = new clsPosition(Lat, Lon);
        }
    }

    /// <summary>A user-defined airport of the user airport file.</summary>
    public class clsUserAptData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Iata { get; set; }
        public clsPosition Position { get; set; }
        public int var { get; set; }
        public int RwyL { get; set; }
        public string Remarks { get; set; }
    }
}
