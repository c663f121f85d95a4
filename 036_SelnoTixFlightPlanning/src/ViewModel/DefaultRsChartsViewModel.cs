using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The default chart set (wind, cross section, significant WX) of the flight. The chart
    /// service's OutputItem carries no content yet (022), so the preview stays without data.
    /// </summary>
    public class DefaultRsChartsViewModel : PdfPreviewViewModelBase
    {
        public DefaultRsChartsViewModel(CFlightDataController flightDataController) : base(flightDataController, "Charts")
        {
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec) => null;
    }
}
