/*
 * Backs the ATC section of a flight. The flight rules are copied from the flight specification
 * once, at construction, and change only through the setter or UpdateSelectedFlightRules. Every
 * other value is read live through FlightDataController. ATCOtherInfo is computed, so
 * RaiseATCOtherInfoChanged must be called after item 18 changes. CreatePdf turns the specification
 * into labelled text lines and hands them to the base class's CreateTextPdf.
 */
using System.Text;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The ATC information of the flight (flight rules, call sign, ATC route, item 18) and its
    /// preview document.
    /// </summary>
    public class ATCInfoViewModel : PdfPreviewViewModelBase
    {
        private IEFlightRules m_SelectedFlightRules;

        public ATCInfoViewModel(CFlightDataController flightDataController) : base(flightDataController, "ATC")
        {
            // A null FlightSpec leaves the selection null. Later changes to the specification's
            // rules do not reach this field on their own.
            m_SelectedFlightRules = flightDataController.FlightSpec?.FlightRules;
        }

        public IEFlightRules SelectedFlightRules
        {
            get { return m_SelectedFlightRules; }
            set { Set(() => SelectedFlightRules, ref m_SelectedFlightRules, value); }
        }


        private bool m_IsEditableATCInfoExpanded;

        /// <summary>A departure airport outside the navigation data is filed as ZZZZ.</summary>
        public bool IsDepartureAirportUserDefined => FlightDataController?.FlightSpec?.ShouldZZZZBeUsedAsDepartureAirportDesignator == true;

        public bool IsDestinationAirportUserDefined => FlightDataController?.FlightSpec?.ShouldZZZZBeUsedAsDestinationAirportDesignator == true;

        public bool IsEditableATCInfoExpanded
        {
            get { return m_IsEditableATCInfoExpanded; }
            set { Set(() => IsEditableATCInfoExpanded, ref m_IsEditableATCInfoExpanded, value); }
        }

        /// <summary>
        /// Returns null if any link in the chain is null, which appends nothing after the label in
        /// the PDF text.
        /// </summary>
        public string ATCOtherInfo => FlightDataController?.FlightSpec?.ATCOtherInfoItem18?.ToString();

        public void UpdateSelectedFlightRules(IEFlightRules flightRules)
        {
            SelectedFlightRules = flightRules;
        }

        public void RaiseATCOtherInfoChanged()
        {
            RaisePropertyChanged(() => ATCOtherInfo);
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec)
        {
            var text = new StringBuilder();
            text.AppendLine("Call sign:    " + flightSpec.ATCCallsign);
            text.AppendLine("Flight rules: " + flightSpec.FlightRules);
            // The departure time prints as day-of-month, hour and minute. For example, day 7 at
            // 09:45 gives "070945".
            text.AppendLine("Departure:    " + flightSpec.DepartureAirport?.Identifier + " " + flightSpec.DepartureTime.ToString("ddHHmm"));
            text.AppendLine("Destination:  " + flightSpec.DestinationAirport?.Identifier);
            // The route comes from the flight log rather than the specification, so it is empty
            // until a log exists.
            text.AppendLine("Route:        " + FlightDataController?.FlightLog?.CalculatedATCRoute);
            text.AppendLine("Item 18:      " + ATCOtherInfo);
            return CreateTextPdf("ATC " + flightSpec.FLTNumber, text.ToString());
        }
    }
}
