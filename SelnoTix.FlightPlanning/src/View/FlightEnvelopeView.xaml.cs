/*
 * Exports the flight envelope chart as part of a PDF load sheet. ExportToPdf reads the controller
 * and last valid flight log from the view model in DataContext. If the chart has never been sized,
 * it forces a layout first. It then renders the chart to a PNG stream through GetImageStream and
 * hands the controller, log and stream to LoadSheetCreator. Any failure is rethrown as a critical
 * flight planning exception.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SelnoTix.FlightPlanning.LoadManifest;
using SelnoTix.FlightPlanning.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;
using SelnoTix.FlightPlanning.Exceptions;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.View
{
    public partial class FlightEnvelopeView : UserControl
    {
        public FlightEnvelopeView()
        {
            InitializeComponent();
        }

        public void ExportToPdf()
        {
            try
            {
                // A DataContext of another type fails this cast, and a null one fails on the next
                // line; the catch below wraps both cases.
                FlightEnvelopeViewModel flightEnvelopeViewModel = (FlightEnvelopeViewModel)this.DataContext;
                var controller = flightEnvelopeViewModel.FlightDataController;
                var flightLog = flightEnvelopeViewModel.LastValidFlightLog;
                // With no controller or no valid flight log, the export does nothing and raises no
                // error.
                if (controller != null && flightLog != null)
                {
                    // Both sizes are zero when the chart was never laid out, for example when it
                    // was never shown. It is then measured at 400 by 460 and arranged to its
                    // desired size so that it has something to render.
                    if ((this.RadChart.ActualWidth == 0) && (this.RadChart.ActualHeight == 0))
                    {
                        this.RadChart.BeginInit();
                        this.RadChart.Measure(new System.Windows.Size(400, 460));
                        this.RadChart.Arrange(new System.Windows.Rect(this.RadChart.DesiredSize));
                        this.RadChart.UpdateLayout();
                        this.RadChart.EndInit();
                    }
                    Stream rasterImageStream = this.GetImageStream(this.RadChart, this.RadChart.ActualWidth, this.RadChart.ActualHeight);
                    LoadSheetCreator loadSheetCreator = new LoadSheetCreator(controller, flightLog, rasterImageStream);
                    loadSheetCreator.ExportToPdf();
                }
            }
            catch (Exception e)
            {
                String message = "FlightEnvelopeView failed while Export to PDF";
                throw new ASFlightPlanningException(message, e, SeverityLevel.Critical);
            }
        }

        private ImageInline GetImage()
        {
            // The PNG stream is wrapped in an inline image sized to the chart's actual width and
            // height.
            Stream rasterImageStream = this.GetImageStream(this.RadChart, this.RadChart.ActualWidth, this.RadChart.ActualHeight);
            System.Windows.Size size = new System.Windows.Size(this.RadChart.ActualWidth, this.RadChart.ActualHeight);
            ImageInline image = new ImageInline(rasterImageStream, size, "png");
            return image;
        }

        private Stream GetImageStream(System.Windows.Media.Visual visual, double width, double height)
        {
            // Each zero dimension is replaced on its own, so a width of 0 and a height of 300 give
            // a 400 by 300 image.
            if (width == 0)
            {
                width = 400;
            }
            if (height == 0)
            {
                height = 460;
            }
            MemoryStream imageStream = new MemoryStream();
            RadChart chart = visual as RadChart;
            if (chart == null)
            {
                // At 96 dpi, one bitmap pixel equals one WPF device-independent unit; only this
                // branch uses width and height.
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(Convert.ToInt32(width), Convert.ToInt32(height), 96, 96, PixelFormats.Pbgra32);
                renderTargetBitmap.Render(visual);
                var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(renderTargetBitmap));
                encoder.Save(imageStream);
            }
            else
            {
                // The chart's own export decides the image size, so width and height are not used
                // here.
                chart.ExportToImage(imageStream, 96, 96, new System.Windows.Media.Imaging.PngBitmapEncoder());
            }
            return imageStream;
        }

    }
}
