// Stands in for ceTe DynamicPDF's Line and Rectangle page elements, drawn by PDFsharp.
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF.PageElements
{
    public class Line : PageElement
    {
        private readonly float _x1, _y1, _x2, _y2, _width;
        private readonly CmykColor _color;

        public Line(float x1, float y1, float x2, float y2, float width) : this(x1, y1, x2, y2, width, CmykColor.Black) { }

        public Line(float x1, float y1, float x2, float y2, float width, CmykColor color)
        {
            _x1 = x1; _y1 = y1; _x2 = x2; _y2 = y2; _width = width; _color = color;
        }

        internal override void Draw(PageWriter w)
        {
            w.Gfx.DrawLine(new XPen(_color.ToXColor(), _width), w.X(_x1), w.Y(_y1), w.X(_x2), w.Y(_y2));
        }
    }

    public class Rectangle : PageElement
    {
        private readonly float _x, _y, _w, _h, _borderWidth = 1f;
        private readonly CmykColor _border, _fill;

        public Rectangle(float x, float y, float width, float height, CmykColor borderColor)
        {
            _x = x; _y = y; _w = width; _h = height; _border = borderColor;
        }

        public Rectangle(float x, float y, float width, float height, CmykColor borderColor, CmykColor fillColor) : this(x, y, width, height, borderColor)
        {
            _fill = fillColor;
        }

        public Rectangle(float x, float y, float width, float height, CmykColor borderColor, float borderWidth) : this(x, y, width, height, borderColor)
        {
            _borderWidth = borderWidth;
        }

        internal override void Draw(PageWriter w)
        {
            XBrush brush = _fill == null ? null : new XSolidBrush(_fill.ToXColor());
            w.Gfx.DrawRectangle(new XPen(_border.ToXColor(), _borderWidth), brush, w.X(_x), w.Y(_y), _w, _h);
        }
    }
}
