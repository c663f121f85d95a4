/*
 * Merges the default chart set fetched for the flight into one PDF: every page of each returned
 * chart is copied, in the order the charts came, through iTextSharp's PdfCopy.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa.RSChartsServiceReference;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The default chart set (wind, cross section, significant WX) of the flight's calculated
    /// route from the RS chart service, the charts joined into one PDF in the order they came.
    /// </summary>
    public class DefaultRsChartsViewModel : PdfPreviewViewModelBase
    {
        public static readonly eChartType[] DefaultChartSet = { eChartType.WindChart_DefaultFL, eChartType.CrossSection, eChartType.SwxChart };

        public DefaultRsChartsViewModel(CFlightDataController flightDataController) : base(flightDataController, "Charts")
        {
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec)
        {
            var charts = FlightPlanningCommonCommands.GetCharts(FlightDataController, DefaultChartSet);
            // Both a null and an empty chart list yield null rather than an empty PDF.
            if (charts == null || charts.Count == 0)
            {
                return null;
            }
            using (var stream = new MemoryStream())
            {
                var doc = new Document();
                var copy = new PdfCopy(doc, stream);
                doc.Open();
                foreach (var chart in charts)
                {
                    var reader = new PdfReader(chart.PDF);
                    // PdfReader pages are numbered from 1, so the loop runs 1 through
                    // NumberOfPages inclusive; a three-page chart adds pages 1, 2 and 3.
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    }
                }
                // The document is closed before ToArray so that PdfCopy has written the complete
                // PDF into the stream.
                doc.Close();
                return stream.ToArray();
            }
        }
    }
}
