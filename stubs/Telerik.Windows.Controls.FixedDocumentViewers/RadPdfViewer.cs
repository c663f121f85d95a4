// Stands in for Telerik UI for WPF's RadPdfViewer: shows the pages of a PDF document, rendered by
// Docnet.Core (PDFium), one under the other in a scrolling view.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Docnet.Core;
using Docnet.Core.Models;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Setting DocumentSource reads the source into bytes and renders every page with Docnet at 1.5
    /// times its 96 dpi size. The pages are shown stacked in a ScrollViewer at their unscaled size.
    /// A missing, empty or unrecognised source clears Content, and a rendering failure shows the
    /// error message after any pages already rendered.
    /// </summary>
    public class RadPdfViewer : ContentControl
    {
        /// <summary>The document: a file path or file Uri, the file's bytes, or a stream.</summary>
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(
            "DocumentSource", typeof(object), typeof(RadPdfViewer), new PropertyMetadata(null, (d, e) => ((RadPdfViewer)d).ShowDocument(e.NewValue)));

        private const double Scale = 1.5;

        public RadPdfViewer()
        {
            Background = Brushes.Gray;
        }

        public object DocumentSource
        {
            get { return GetValue(DocumentSourceProperty); }
            set { SetValue(DocumentSourceProperty, value); }
        }

        private void ShowDocument(object source)
        {
            byte[] bytes = ReadBytes(source);
            if (bytes == null || bytes.Length == 0)
            {
                Content = null;
                return;
            }
            var pages = new StackPanel { HorizontalAlignment = HorizontalAlignment.Center };
            try
            {
                using (var document = DocLib.Instance.GetDocReader(bytes, new PageDimensions(Scale)))
                {
                    for (int i = 0; i < document.GetPageCount(); i++)
                        using (var page = document.GetPageReader(i))
                        {
                            int width = page.GetPageWidth(), height = page.GetPageHeight();
                            BitmapSource image = BitmapSource.Create(width, height, 96 * Scale, 96 * Scale, PixelFormats.Bgra32, null, page.GetImage(), width * 4);
                            image.Freeze();
                            pages.Children.Add(new Border
                            {
                                Background = Brushes.White,
                                Margin = new Thickness(8),
                                Child = new Image { Source = image, Width = width / Scale, Height = height / Scale },
                            });
                        }
                }
            }
            catch (Exception ex)
            {
                pages.Children.Add(new TextBlock { Text = "The document cannot be shown: " + ex.Message, Foreground = Brushes.White, Margin = new Thickness(8) });
            }
            Content = new ScrollViewer { Content = pages, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        private static byte[] ReadBytes(object source)
        {
            switch (source)
            {
                case byte[] bytes:
                    return bytes;
                case Stream stream:
                    using (var copy = new MemoryStream())
                    {
                        if (stream.CanSeek) stream.Position = 0;
                        stream.CopyTo(copy);
                        return copy.ToArray();
                    }
                case Uri uri when uri.IsFile:
                    return File.Exists(uri.LocalPath) ? File.ReadAllBytes(uri.LocalPath) : null;
                case string path when !string.IsNullOrWhiteSpace(path):
                    return File.Exists(path) ? File.ReadAllBytes(path) : null;
                default:
                    return null;
            }
        }
    }
}
