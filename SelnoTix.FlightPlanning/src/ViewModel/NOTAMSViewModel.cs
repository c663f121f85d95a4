/*
 * NOTAM preview built on the PDF preview base. CreatePdf, which the base runs off the UI thread,
 * asks the flight info PDF service for the NOTAM briefing of departure, destination, alternates
 * and adequate airports. Without both a departure and a destination it returns null, which the
 * base shows as no data.
 */
using System.Linq;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa.Services;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>The NOTAM briefing of the flight as the flight info service's PDF.</summary>
    public class NOTAMSViewModel : PdfPreviewViewModelBase
    {
        public NOTAMSViewModel(CFlightDataController flightDataController) : base(flightDataController, "NOTAMs")
        {
        }

        protected override byte[] CreatePdf(EFlightSpecification flightSpec)
        {
            if (flightSpec.DepartureAirport == null || flightSpec.DestinationAirport == null)
            {
                return null;
            }
            // The service is disposed after its single call. Exceptions from the call reach the
            // base's RefreshPdf, which logs them.
            using (var service = WXViewModel.CreateFlightInfoPdfService())
            {
                // The departure time is formatted as year, month, day, hour and minute with no
                // separators. Alternates come from WXViewModel.
                return service.GetNOTAMPDF(new FlightInfoPDFNOTAMRequest
                {
                    User = flightSpec.User,
                    FltName = flightSpec.FLTNumber,
                    STD = flightSpec.DepartureTime.ToString("yyyyMMddHHmm"),
                    DepAPT = flightSpec.DepartureAirport.Identifier,
                    DestAPT = flightSpec.DestinationAirport.Identifier,
                    AlternAptICAOs = WXViewModel.AlternateIcaos(flightSpec),
                    AdeqAptICAOs = string.Join(" ", (flightSpec.AdequateAirportList ?? new NavigationDatabase.Interfaces.IAirport[0]).Select(a => a.Identifier))
                });
            }
        }
    }
}
