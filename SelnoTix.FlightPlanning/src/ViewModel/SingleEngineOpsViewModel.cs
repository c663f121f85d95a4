/*
 * Shows the flight's single engine ops calculation log as a text PDF. The PDF is rebuilt each time
 * a single engine ops calculation ends, and its title uses the flight number. OnClose unsubscribes
 * from that event before the base class closes.
 */
using System;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>The single engine ops preview: the calculation log of the flight's last single engine ops calculation.</summary>
    public class SingleEngineOpsViewModel : PdfPreviewViewModelBase
    {
        public SingleEngineOpsViewModel(CFlightDataController flightDataController) : base(flightDataController, "Single Engine Ops")
        {
            flightDataController.SingleEngineOpsCalculationEnded += OnSingleEngineOpsCalculationEnded;
        }

        private void OnSingleEngineOpsCalculationEnded(object sender, EventArgs e) => RefreshPdf();

        /// <summary>
        /// If there is no flight data controller, a null log is passed to CreateTextPdf.
        /// </summary>
        protected override byte[] CreatePdf(EFlightSpecification flightSpec) =>
            CreateTextPdf("Single Engine Ops " + flightSpec.FLTNumber, FlightDataController?.GetSingleEngineOpsCalculationLog());

        public override void OnClose()
        {
            if (FlightDataController != null)
            {
                // Removing the handler keeps the controller from refreshing a preview that has
                // already been closed.
                FlightDataController.SingleEngineOpsCalculationEnded -= OnSingleEngineOpsCalculationEnded;
            }
            base.OnClose();
        }
    }
}
