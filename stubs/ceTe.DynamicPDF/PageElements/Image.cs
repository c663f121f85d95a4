// Stands in for ceTe DynamicPDF's Image and BackgroundImage page elements: a picture from a file
// or stream drawn by PDFsharp (formats PDFsharp cannot read are turned into PNG first).
using System.IO;
using PdfSharp.Drawing;

namespace ceTe.DynamicPDF.PageElements
{
    public class Image : PageElement
    {
        private readonly XImage _image;
        private readonly float _x, _y, _scale;

        public Image(Stream stream, float x, float y, float scale) : this(ImageData.Load(stream), x, y, scale) { }

        public Image(string filePath, float x, float y, float scale) : this(ImageData.Load(File.ReadAllBytes(filePath)), x, y, scale) { }

        private Image(XImage image, float x, float y, float scale) { _image = image; _x = x; _y = y; _scale = scale; }

        internal override void Draw(PageWriter w)
        {
            w.Gfx.DrawImage(_image, w.X(_x), w.Y(_y), _image.PointWidth * _scale, _image.PointHeight * _scale);
        }
    }

    /// <summary>An image over the whole page, as large as its proportions allow, centred.</summary>
    public class BackgroundImage : PageElement
    {
        private readonly XImage _image;

        public BackgroundImage(Stream stream) { _image = ImageData.Load(stream); }

        internal override void Draw(PageWriter w)
        {
            double pw = w.Dim.Width, ph = w.Dim.Height;
            double s = System.Math.Min(pw / _image.PointWidth, ph / _image.PointHeight);
            double iw = _image.PointWidth * s, ih = _image.PointHeight * s;
            w.Gfx.DrawImage(_image, (pw - iw) / 2, (ph - ih) / 2, iw, ih);
        }
    }

    internal static class ImageData
    {
        /// <summary>Reads the whole stream, from its start when it can seek.</summary>
        public static XImage Load(Stream stream)
        {
            if (stream.CanSeek) stream.Position = 0;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return Load(ms.ToArray());
        }

        public static XImage Load(byte[] bytes)
        {
            try
            {
                return XImage.FromStream(new MemoryStream(bytes));
            }
            catch (System.Exception)
            {
                using (var bmp = new System.Drawing.Bitmap(new MemoryStream(bytes)))
                {
                    var png = new MemoryStream();
                    bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                    png.Position = 0;
                    return XImage.FromStream(png);
                }
            }
        }
    }
}
