/*
 * Resolves the risk assessment page of a flight. GetRiskAssessmentUri gathers departure,
 * destination, route points, times, tail number, flight number and alternates. It sends them with
 * the user's configured risk assessment credentials to RiskAssessmentService and returns the page
 * address or null. OpenRiskAssessment stores the address in RiskAssessmentUri for binding, and
 * RiskAssessmentViewModel uses the same method for its PDF.
 */
using System;
using System.Linq;
using ConfigurationUtilities;
using GalaSoft.MvvmLight;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Foundation.BeldeZa.Services;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The risk assessment web dialog: the page of the flight (route, times, tail, alternates) is
    /// asked from the risk assessment service with the account's risk assessment user.
    /// </summary>
    public class RiskAssessmentWebViewModel : ViewModelBase
    {
        private Uri m_RiskAssessmentUri;

        public Uri RiskAssessmentUri
        {
            get { return m_RiskAssessmentUri; }
            set { Set(() => RiskAssessmentUri, ref m_RiskAssessmentUri, value); }
        }

        public void OpenRiskAssessment(CFlightDataController flightDataController)
        {
            RiskAssessmentUri = GetRiskAssessmentUri(flightDataController);
        }

        internal static Uri GetRiskAssessmentUri(CFlightDataController flightDataController)
        {
            var flightSpec = flightDataController?.FlightSpec;
            // Both ends of the flight are required. A null controller or specification also gives
            // null.
            if (flightSpec?.DepartureAirport == null || flightSpec.DestinationAirport == null)
            {
                return null;
            }
            var settings = ConfigurationHelper.GetConfiguration(flightSpec.User).RiskAssessment;
            // The selected route is preferred over the specification's route, and with neither the
            // route is null. Coordinates use the invariant culture, so the decimal separator is
            // always a point: 47.5 never becomes 47,5.
            var route = (flightDataController.SelectedRoute ?? flightSpec.FlightRoute)?.GetCompleteRoutePath()
                .Select(p => new RiskAssessmentService.WayPoint { Latitude = p.Lat.ToString(System.Globalization.CultureInfo.InvariantCulture), Longitude = p.Lon.ToString(System.Globalization.CultureInfo.InvariantCulture) })
                .ToList();
            // Only alternates that are set are sent, ALT1 before ALT2. The sequence is lazy and is
            // evaluated when the service reads it.
            var alternates = new[] { flightSpec.ALT1, flightSpec.ALT2 }.Where(a => a != null).Select(a => a.Identifier);
            var result = new RiskAssessmentService().GetRiskAssessmentUri(settings.User, settings.Password,
                flightSpec.DepartureAirport.Identifier, flightSpec.DestinationAirport.Identifier, route,
                flightSpec.DepartureTime, flightSpec.EstimatedArrivalTime, flightSpec.Aircraft?.TailNumber, flightSpec.FLTNumber, alternates);
            // A null service result gives a null address.
            return result?.Uri;
        }
    }
}
