// Stands in for ceTe DynamicPDF's Merger namespace: MergeDocument, PdfDocument (an existing PDF
// read for its pages), ImportedPage (a page of an existing PDF file to draw on) and
// ImportedPageData (an existing page placed, scaled and turned on another page), by PDFsharp.
using System.IO;
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF.Merger
{
    public class MergeDocument : Document
    {
    }

    public class PdfDocument
    {
        internal readonly byte[] Data;

        public PdfDocument(Stream stream)
        {
            if (stream.CanSeek) stream.Position = 0;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            Data = ms.ToArray();
            Pages = new PdfPageList(XPdfForm.FromStream(new MemoryStream(Data)).PageCount);
        }

        public PdfPageList Pages { get; }

        /// <summary>Page numbers start at 1.</summary>
        public PdfPage GetPage(int pageNumber) => new PdfPage(this, pageNumber);
    }

    public class PdfPageList
    {
        internal PdfPageList(int count) { Count = count; }
        public int Count { get; }
    }

    public class PdfPage
    {
        internal PdfPage(PdfDocument document, int number) { Document = document; Number = number; }
        internal PdfDocument Document { get; }
        internal int Number { get; }

        internal XPdfForm OpenForm()
        {
            XPdfForm form = XPdfForm.FromStream(new MemoryStream(Document.Data));
            form.PageNumber = Number;
            return form;
        }
    }

    /// <summary>A page of an existing PDF file, with its size, drawn beneath the elements added to
    /// it. It has no margins.</summary>
    public class ImportedPage : Page
    {
        private readonly XPdfForm _form;

        public ImportedPage(string filePath, int pageNumber) : this(OpenForm(filePath, pageNumber)) { }

        private ImportedPage(XPdfForm form) : base((float)form.PointWidth, (float)form.PointHeight) { _form = form; }

        private static XPdfForm OpenForm(string filePath, int pageNumber)
        {
            XPdfForm form = XPdfForm.FromStream(new MemoryStream(File.ReadAllBytes(filePath)));
            form.PageNumber = pageNumber;
            return form;
        }

        internal override void Draw(PageWriter w)
        {
            w.Gfx.DrawImage(_form, 0, 0, Dimensions.Width, Dimensions.Height);
            base.Draw(w);
        }
    }

    /// <summary>An existing page scaled by the given factor, its centre placed x and y points
    /// from the centre of the area inside the page margins, turned by Angle degrees about it.</summary>
    public class ImportedPageData : PageElement
    {
        private readonly PdfPage _page;
        private readonly float _x, _y, _scale;
        private readonly double _w, _h;

        public ImportedPageData(PdfPage page, float x, float y, float scale)
        {
            _page = page; _x = x; _y = y; _scale = scale;
            XPdfForm form = page.OpenForm();
            _w = form.PointWidth; _h = form.PointHeight;
        }

        public float Angle { get; set; }

        public float Width => (float)(_w * _scale);

        public float Height => (float)(_h * _scale);

        internal override void Draw(PageWriter w)
        {
            double cx = w.Dim.LeftMargin + (w.Dim.Width - w.Dim.LeftMargin - w.Dim.RightMargin) / 2 + _x;
            double cy = w.Dim.TopMargin + (w.Dim.Height - w.Dim.TopMargin - w.Dim.BottomMargin) / 2 + _y;
            XGraphicsState state = w.Gfx.Save();
            if (Angle != 0f) w.Gfx.RotateAtTransform(Angle, new XPoint(cx, cy));
            w.Gfx.DrawImage(_page.OpenForm(), cx - Width / 2.0, cy - Height / 2.0, Width, Height);
            w.Gfx.Restore(state);
        }
    }
}
