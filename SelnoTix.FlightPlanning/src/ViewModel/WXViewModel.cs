/*
 * Gets the WX briefing PDF for a flight from the flight info PDF web service. CreatePdf returns
 * null when the departure or destination airport is missing. Otherwise it builds a request from
 * the flight spec and disposes of the service client after the call. The service address comes
 * from a relative path that the web service facade resolves. The alternates are sent as one
 * space-separated string of identifiers.
 */
using System.Linq;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Services;
using SelnoTix.Foundation.BeldeZa.WebServiceFactory;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>The WX briefing of the flight (departure, destination, alternates) as the flight info service's PDF.</summary>
    public class WXViewModel : PdfPreviewViewModelBase
    {
        public const string FlightInfoPdfPath = "FltInfoPdf_WS.asmx";

        public WXViewModel(CFlightDataController flightDataController) : base(flightDataController, "WX")
        {
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec)
        {
            if (flightSpec.DepartureAirport == null || flightSpec.DestinationAirport == null)
            {
                return null;
            }
            using (var service = CreateFlightInfoPdfService())
            {
                // The departure time is sent as twelve digits: year, month, day, hour and minute.
                // For example, 14:05 ends the string in "1405".
                return service.GetWXPDF(new FlightInfoPDFWXRequest
                {
                    User = flightSpec.User,
                    FltName = flightSpec.FLTNumber,
                    STD = flightSpec.DepartureTime.ToString("yyyyMMddHHmm"),
                    DepAPT = flightSpec.DepartureAirport.Identifier,
                    DestAPT = flightSpec.DestinationAirport.Identifier,
                    AlternAptICAOs = AlternateIcaos(flightSpec)
                });
            }
        }

        /// <summary>
        /// A new service is created for each call, from the URL that the facade builds out of
        /// FlightInfoPdfPath.
        /// </summary>
        internal static Foundation.BeldeZa.Interfaces.IFlightInfoPDFService CreateFlightInfoPdfService() =>
            new FlightInfoPDFServiceFactory(WebServiceFactoryFacade.CreateSpecification(WebServiceFactoryFacade.ServiceUrl(FlightInfoPdfPath))).GetFlightInfoPDFService();

        /// <summary>
        /// Null alternates are skipped, so ALT1 and DALT with no ALT2 give their two identifiers
        /// joined by one space. With no alternates, the result is an empty string.
        /// </summary>
        internal static string AlternateIcaos(EFlightSpecification flightSpec) =>
            string.Join(" ", new[] { flightSpec.ALT1, flightSpec.ALT2, flightSpec.DALT }.Where(a => a != null).Select(a => a.Identifier));
    }
}
