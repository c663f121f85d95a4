// Stands in for ceTe DynamicPDF's Label and TextArea page elements: text in a box, one line
// (Label) or word-wrapped with what does not fit kept as overflow (TextArea), drawn by PDFsharp.
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF.PageElements
{
    public class Label : PageElement
    {
        private readonly string _text;
        private readonly float _x, _y, _width, _height, _fontSize;
        private readonly Font _font;
        private readonly TextAlign _align;
        private readonly CmykColor _color;

        public Label(string text, float x, float y, float width, float height, Font font, float fontSize)
            : this(text, x, y, width, height, font, fontSize, TextAlign.Left, CmykColor.Black) { }

        public Label(string text, float x, float y, float width, float height, Font font, float fontSize, TextAlign align)
            : this(text, x, y, width, height, font, fontSize, align, CmykColor.Black) { }

        public Label(string text, float x, float y, float width, float height, Font font, float fontSize, TextAlign align, CmykColor textColor)
        {
            _text = text ?? ""; _x = x; _y = y; _width = width; _height = height; _font = font; _fontSize = fontSize; _align = align; _color = textColor;
        }

        public bool Underline { get; set; }

        internal override void Draw(PageWriter w)
        {
            TextLine.Draw(w, _text, _font, _fontSize, _x, _y, _width, _align, _color, Underline);
        }
    }

    public class TextArea : PageElement
    {
        private readonly string _text;
        private readonly float _x, _y, _width, _height, _fontSize;
        private readonly Font _font;
        private readonly TextAlign _align;
        private readonly CmykColor _color;
        private List<KeyValuePair<int, int>> _lines;

        public TextArea(string text, float x, float y, float width, float height, Font font, float fontSize)
            : this(text, x, y, width, height, font, fontSize, TextAlign.Left, CmykColor.Black) { }

        public TextArea(string text, float x, float y, float width, float height, Font font, float fontSize, TextAlign align)
            : this(text, x, y, width, height, font, fontSize, align, CmykColor.Black) { }

        public TextArea(string text, float x, float y, float width, float height, Font font, float fontSize, TextAlign align, CmykColor textColor)
        {
            _text = text ?? ""; _x = x; _y = y; _width = width; _height = height; _font = font; _fontSize = fontSize; _align = align; _color = textColor;
        }

        /// <summary>Line spacing: 1.2 times the font size.</summary>
        private float Leading => _fontSize * 1.2f;

        private List<KeyValuePair<int, int>> Lines => _lines ?? (_lines = _font.Wrap(_text, _fontSize, _width));

        /// <summary>Line i fits when its glyph height, at i line spacings down, stays in the box.</summary>
        private int FittingLines
        {
            get
            {
                int n = 0;
                while (n < Lines.Count && n * Leading + _fontSize <= _height + 0.01f) n++;
                return n;
            }
        }

        public bool HasOverflowText() => FittingLines < Lines.Count;

        /// <summary>The text from the first line that does not fit, or "" when all fit.</summary>
        public string GetOverflowText()
        {
            int n = FittingLines;
            return n < Lines.Count ? _text.Substring(Lines[n].Key) : "";
        }

        public float GetRequiredHeight() => Lines.Count == 0 ? 0f : (Lines.Count - 1) * Leading + _fontSize;

        internal override void Draw(PageWriter w)
        {
            int n = FittingLines;
            for (int i = 0; i < n; i++)
                TextLine.Draw(w, _text.Substring(Lines[i].Key, Lines[i].Value), _font, _fontSize, _x, _y + i * Leading, _width, _align, _color, false);
        }
    }

    internal static class TextLine
    {
        public static void Draw(PageWriter w, string text, Font font, float fontSize, float x, float y, float width, TextAlign align, CmykColor color, bool underline)
        {
            if (text.Length == 0) return;
            XFont xf = font.XFont(fontSize);
            float textWidth = font.GetTextWidth(text, fontSize);
            float left = align == TextAlign.Right ? x + width - textWidth : align == TextAlign.Center ? x + (width - textWidth) / 2f : x;
            var brush = new XSolidBrush(color.ToXColor());
            XGraphicsState state = w.Gfx.Save();
            if (font.FixedPitch) w.Gfx.ScaleAtTransform(textWidth / font.DrawnWidth(text, fontSize), 1.0, w.X(left), w.Y(y));
            w.Gfx.DrawString(font.Glyphs(text), xf, brush, w.X(left), w.Y(y), XStringFormats.TopLeft);
            w.Gfx.Restore(state);
            if (underline)
            {
                double baseY = w.Y(y) + fontSize * 1.0;
                w.Gfx.DrawLine(new XPen(color.ToXColor(), fontSize / 16.0), w.X(left), baseY, w.X(left + textWidth), baseY);
            }
        }
    }
}
