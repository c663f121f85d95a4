// Stands in for ceTe DynamicPDF's Bookmark and Link page elements and UrlAction: an outline entry
// for the page, and a clickable area opening a web address, written by PDFsharp.
using PdfSharp.Pdf;

namespace ceTe.DynamicPDF.PageElements
{
    public class Bookmark : PageElement
    {
        private readonly string _text;
        private readonly float _x, _y;

        public Bookmark(string text, float x, float y) { _text = text; _x = x; _y = y; }

        internal override void Draw(PageWriter w)
        {
            w.Pdf.Outlines.Add(_text, w.PdfPage, true);
        }
    }

    public class Link : PageElement
    {
        private readonly float _x, _y, _w, _h;
        private readonly UrlAction _action;

        public Link(float x, float y, float width, float height, UrlAction action) { _x = x; _y = y; _w = width; _h = height; _action = action; }

        internal override void Draw(PageWriter w)
        {
            // Link areas are in PDF space, measured up from the bottom of the page.
            double x = w.X(_x), top = w.Dim.Height - w.Y(_y);
            w.PdfPage.AddWebLink(new PdfRectangle(new PdfSharp.Drawing.XPoint(x, top - _h), new PdfSharp.Drawing.XPoint(x + _w, top)), _action.Url);
        }
    }
}

namespace ceTe.DynamicPDF
{
    public class UrlAction
    {
        public UrlAction(string url) { Url = url; }
        public string Url { get; }
    }
}
