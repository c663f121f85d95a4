/*
 * Risk assessment preview. CreatePdf fetches the flight's risk assessment page address and renders
 * it as a simple text PDF. If there is no address, it returns null and the base shows no data.
 */
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>The risk assessment preview: the flight's risk assessment page as a PDF document.</summary>
    public class RiskAssessmentViewModel : PdfPreviewViewModelBase
    {
        public RiskAssessmentViewModel(CFlightDataController flightDataController) : base(flightDataController, "Risk Assessment")
        {
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec)
        {
            // This calls the risk assessment service, on the base's background task.
            var uri = RiskAssessmentWebViewModel.GetRiskAssessmentUri(FlightDataController);
            return uri == null ? null : CreateTextPdf("Risk Assessment " + flightSpec.FLTNumber, uri.ToString());
        }
    }
}
