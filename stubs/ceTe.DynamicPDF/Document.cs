// Stands in for ceTe DynamicPDF's Document, PageList, StandardSecurity, Template and the page
// element base: a document of pages drawn to a PDF file, stream or byte array by PDFsharp 6.2.4.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using Sharp = PdfSharp.Pdf;

namespace ceTe.DynamicPDF
{
    public class Document
    {
        private static string s_LicenseKey = "";

        // This replacement is built on PDFsharp (MIT) and needs no licence; the key is kept as given.
        public static void AddLicense(string key) { s_LicenseKey = key ?? ""; }

        public string Creator { get; set; } = "";
        public string Author { get; set; } = "";
        public string Title { get; set; } = "";
        public StandardSecurity Security { get; set; }
        public Template Template { get; set; }
        public PageList Pages { get; } = new PageList();

        public void Draw(string filePath)
        {
            using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write)) Draw(fs);
        }

        public byte[] Draw()
        {
            using (var ms = new MemoryStream()) { Draw(ms); return ms.ToArray(); }
        }

        public void Draw(Stream stream)
        {
            var pdf = new Sharp.PdfDocument();
            pdf.Info.Creator = Creator ?? "";
            pdf.Info.Author = Author ?? "";
            pdf.Info.Title = Title ?? "";
            foreach (Page page in Pages)
            {
                Sharp.PdfPage pdfPage = pdf.AddPage();
                pdfPage.Width = XUnit.FromPoint(page.Dimensions.Width);
                pdfPage.Height = XUnit.FromPoint(page.Dimensions.Height);
                using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                {
                    var writer = new PageWriter(pdf, pdfPage, gfx, page.Dimensions);
                    if (Template != null) foreach (PageElement e in Template.Elements) e.Draw(writer);
                    page.Draw(writer);
                }
            }
            StandardSecurity s = Security;
            if (s != null && !(s.AllowPrint && s.AllowEdit && s.AllowCopy))
            {
                // Permissions only take effect in an encrypted file, which needs an owner password.
                pdf.SecuritySettings.OwnerPassword = Guid.NewGuid().ToString("N");
                pdf.SecuritySettings.PermitPrint = s.AllowPrint;
                pdf.SecuritySettings.PermitFullQualityPrint = s.AllowPrint;
                pdf.SecuritySettings.PermitModifyDocument = s.AllowEdit;
                pdf.SecuritySettings.PermitAnnotations = s.AllowEdit;
                pdf.SecuritySettings.PermitExtractContent = s.AllowCopy;
            }
            pdf.Save(stream, false);
        }
    }

    public class PageList : IEnumerable<Page>
    {
        private readonly List<Page> _pages = new List<Page>();
        public void Add(Page page) { _pages.Add(page); }
        public int Count => _pages.Count;
        public Page this[int index] => _pages[index];
        public IEnumerator<Page> GetEnumerator() => _pages.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _pages.GetEnumerator();
    }

    public class StandardSecurity
    {
        public bool AllowPrint { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowCopy { get; set; } = true;
    }

    /// <summary>Elements drawn on every page of the document, beneath the page's own.</summary>
    public class Template
    {
        public Group Elements { get; } = new Group();
    }

    public class Group : IEnumerable<PageElement>
    {
        private readonly List<PageElement> _elements = new List<PageElement>();
        public void Add(PageElement element) { _elements.Add(element); }
        public IEnumerator<PageElement> GetEnumerator() => _elements.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _elements.GetEnumerator();
    }

    public abstract class PageElement
    {
        internal abstract void Draw(PageWriter w);
    }

    /// <summary>What an element draws on: positions are in points from the top-left corner of the
    /// page's margins.</summary>
    internal class PageWriter
    {
        public readonly Sharp.PdfDocument Pdf;
        public readonly Sharp.PdfPage PdfPage;
        public readonly XGraphics Gfx;
        public readonly PageDimensions Dim;

        public PageWriter(Sharp.PdfDocument pdf, Sharp.PdfPage pdfPage, XGraphics gfx, PageDimensions dim)
        {
            Pdf = pdf; PdfPage = pdfPage; Gfx = gfx; Dim = dim;
        }

        public double X(float x) => Dim.LeftMargin + x;
        public double Y(float y) => Dim.TopMargin + y;
    }
}
