/*
 * Holds the small value types the map drawing uses: a pixel point, a pixel point tied to a
 * geographic position, and a shape of positions with line and fill colours. The shape constructors
 * chain, each adding one value to the one before. The position list passed in is copied into a new
 * list.
 */
using System.Collections.Generic;
using System.Drawing;
using SelnoTix.Legacy.Navigation;

namespace SelnoTix.Legacy.MapItems
{
    /// <summary>A point on the map picture (pixels) and the position it shows.</summary>
    public class clsMapPoint
    {
        public int x { get; set; }
        public int y { get; set; }
        /// <summary>
        /// This starts at 0,0 rather than null, so a point built from pixels alone still has a
        /// position until a caller sets the real one.
        /// </summary>
        public clsPosition Position { get; set; } = new clsPosition(0, 0);

        public clsMapPoint(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Only the pixel coordinates are copied; Position keeps its 0,0 default.
        /// </summary>
        public clsMapPoint(clsPoint Point)
            : this(Point.x, Point.y)
        {
        }
    }

    /// <summary>A screen point (pixels).</summary>
    public class clsPoint
    {
        public int x { get; set; }
        public int y { get; set; }

        public clsPoint(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>A polygon or line drawn on the map.</summary>
    public class clsMapShape
    {
        public MapItemType Type { get; set; }
        public string SubType { get; set; } = "";
        public List<clsPosition> Positions { get; set; } = new List<clsPosition>();
        public Color LineColor { get; set; }
        /// <summary>
        /// Color.Empty means no fill, and the line-only constructor keeps this value.
        /// </summary>
        public Color FillColor { get; set; } = Color.Empty;
        public string LabelText { get; set; } = "";

        public clsMapShape()
        {
        }

        public clsMapShape(MapItemType Type, Color LineColor, Color FillColor)
        {
            this.Type = Type;
            this.LineColor = LineColor;
            this.FillColor = FillColor;
        }

        public clsMapShape(MapItemType Type, List<clsPosition> Positions, Color LineColor)
            : this(Type, LineColor, Color.Empty)
        {
            // This is a new list, so adding to or removing from the caller's list afterwards does
            // not change the shape. The position objects themselves are shared.
            this.Positions = new List<clsPosition>(Positions);
        }

        public clsMapShape(MapItemType Type, List<clsPosition> Positions, Color LineColor, Color FillColor)
            : this(Type, Positions, LineColor)
        {
            this.FillColor = FillColor;
        }
    }
}
