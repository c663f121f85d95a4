/*
 * Checks a flight spec's ATC routes against the navigation data for four route types: destination,
 * first and second alternates, and the decision alternate. The inputs for each route are joined
 * into a key and compared with the key stored from the last call. Only a changed route is checked
 * again, and a failed check stores a short label for that route type. After all four, the
 * non-empty labels are joined with commas into one Critical error; if none is set the result is
 * valid. Other code can also set or clear a route type's label directly, and
 * GetSelectedRoutesNavValideState reports whether all four labels are empty.
 */
using System;
using System.Globalization;

using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Utility.ASErrorHandling;

using CErrorController;

namespace SelnoTix.Controller.FlightDataController.Validation
{
    /// <summary>
    /// Keeps the last checked ATC route, with what its check rests on, and its result per route
    /// type in static fields. The state is shared across all flight specs and is not guarded for
    /// concurrent use.
    /// </summary>
    public class FlightRouteNavValidator
    {
        /// <summary>
        /// Each pair holds one route type's last check key and its label. A null or empty label
        /// means the route passed, was skipped or has not been checked.
        /// </summary>
        private static string m_Selected_DestinationATCRoute = null;
        private static string m_Selected_DestinationATCRouteResult = null;

        private static string m_Selected_Alt1ATCRoute = null;
        private static string m_Selected_Alt1ATCRouteResult = null;

        private static string m_Selected_Alt2ATCRoute = null;
        private static string m_Selected_Alt2ATCRouteResult = null;

        private static string m_Selected_DaltATCRoute = null;
        private static string m_Selected_DaltATCRouteResult = null;


        /// <summary>
        /// A route is only checked again when its ATC string, flight level, airports, departure
        /// time or user differ from the cached ones. An unchanged route keeps its earlier result,
        /// so repeat calls do not repeat the costly check.
        /// </summary>
        public static FlightCalculationValidationResult NavValidateSelectedRoutes(EFlightSpecification flightSpec)
        {

            // A missing or empty destination route clears its result and its cached route key.
            // If the same route comes back later it is checked again.
            if (flightSpec.FlightRoute != null && !String.IsNullOrEmpty(flightSpec.FlightRoute.ATCRoute))
            {
                var destinationKey = ValidationKey(flightSpec, SpecificRouteType.Destination, flightSpec.FlightRoute.ATCRoute, flightSpec.Flightlevel);
                // A null key means this is the first call or the route was cleared; either way a
                // fresh check is forced.
                if (m_Selected_DestinationATCRoute == null || !m_Selected_DestinationATCRoute.Equals(destinationKey))
                {
                    // The old label is cleared first so that a route that now passes drops its
                    // error. The key is stored before the check, so a route that fails is not
                    // checked again until its inputs change.
                    m_Selected_DestinationATCRouteResult = null;
                    m_Selected_DestinationATCRoute = destinationKey;
                    // A route equal to EFlightRoute.DCTString is never sent to the check and keeps
                    // an empty label.
                    if (!flightSpec.FlightRoute.ATCRoute.Equals(EFlightRoute.DCTString))
                    {
                        if (!NavValidateRoute(flightSpec, SpecificRouteType.Destination,
                          flightSpec.FlightRoute.ATCRoute,
                          flightSpec.Flightlevel.ToString(CultureInfo.InvariantCulture)))
                        // Planned Flight Level not AircraftSpecificData.CruiseAltitude
                        {
                            // The destination label is the enum name ("Destination"), while the
                            // other three route types use fixed texts.
                            m_Selected_DestinationATCRouteResult = SpecificRouteType.Destination.ToString();
                        }
                    }
                }
            }
            else
            {
                m_Selected_DestinationATCRouteResult = null;
                m_Selected_DestinationATCRoute = null;
            }

            if (flightSpec.ALT1Route != null && !String.IsNullOrEmpty(flightSpec.ALT1Route.ATCRoute))
            {
                var alt1Key = ValidationKey(flightSpec, SpecificRouteType.First, flightSpec.ALT1Route.ATCRoute, flightSpec.FlightlevelAlt1);
                if (m_Selected_Alt1ATCRoute == null || !m_Selected_Alt1ATCRoute.Equals(alt1Key))
                {
                    m_Selected_Alt1ATCRouteResult = null;
                    m_Selected_Alt1ATCRoute = alt1Key;
                    if (!flightSpec.ALT1Route.ATCRoute.Equals(EFlightRoute.DCTString))
                    {
                        if (!NavValidateRoute(flightSpec, SpecificRouteType.First,
                          flightSpec.ALT1Route.ATCRoute,
                          flightSpec.FlightlevelAlt1.ToString(CultureInfo.InvariantCulture)))
                          // Planned Flight Level not AircraftSpecificData.CruiseAltitude
                        {
                            m_Selected_Alt1ATCRouteResult = "ALTN1";
                        }
                    }
                }
            }
            else
            {
                m_Selected_Alt1ATCRouteResult = null;
                m_Selected_Alt1ATCRoute = null;
            }

            if (flightSpec.ALT2Route != null && !String.IsNullOrEmpty(flightSpec.ALT2Route.ATCRoute))
            {
                var alt2Key = ValidationKey(flightSpec, SpecificRouteType.Second, flightSpec.ALT2Route.ATCRoute, flightSpec.FlightlevelAlt2);
                if (m_Selected_Alt2ATCRoute == null || !m_Selected_Alt2ATCRoute.Equals(alt2Key))
                {
                    m_Selected_Alt2ATCRouteResult = null;
                    m_Selected_Alt2ATCRoute = alt2Key;
                    if (!flightSpec.ALT2Route.ATCRoute.Equals(EFlightRoute.DCTString))
                    {
                        if (!NavValidateRoute(flightSpec, SpecificRouteType.Second,
                          flightSpec.ALT2Route.ATCRoute,
                          flightSpec.FlightlevelAlt2.ToString(CultureInfo.InvariantCulture)))
                          // Planned Flight Level not AircraftSpecificData.CruiseAltitude
                        {
                            m_Selected_Alt2ATCRouteResult = "ALTN2";
                        }
                    }
                }
            }
            else
            {
                m_Selected_Alt2ATCRouteResult = null;
                m_Selected_Alt2ATCRoute = null;
            }

            if (flightSpec.DALTRoute != null && !String.IsNullOrEmpty(flightSpec.DALTRoute.ATCRoute))
            {
                var daltKey = ValidationKey(flightSpec, SpecificRouteType.Decision, flightSpec.DALTRoute.ATCRoute, flightSpec.FlightlevelDAlt);
                if (m_Selected_DaltATCRoute == null || !m_Selected_DaltATCRoute.Equals(daltKey))
                {
                    m_Selected_DaltATCRouteResult = null;
                    m_Selected_DaltATCRoute = daltKey;
                    if (!flightSpec.DALTRoute.ATCRoute.Equals(EFlightRoute.DCTString))
                    {
                        if (!NavValidateRoute(flightSpec, SpecificRouteType.Decision,
                          flightSpec.DALTRoute.ATCRoute,
                          flightSpec.FlightlevelDAlt.ToString(CultureInfo.InvariantCulture)))
                        // Planned Flight Level not AircraftSpecificData.CruiseAltitude
                        {
                            m_Selected_DaltATCRouteResult = "T/O ALTN";
                        }
                    }
                }

            }
            else
            {
                m_Selected_DaltATCRouteResult = null;
                m_Selected_DaltATCRoute = null;
            }

            // Labels also come from earlier calls for routes that did not change, so an error
            // stays until its route changes. They are joined in the order destination, ALTN1,
            // ALTN2, T/O ALTN. For example, a failing destination and second alternate give
            // "Destination, ALTN2".
            string errorString = "";
            if (!String.IsNullOrEmpty(m_Selected_DestinationATCRouteResult)) errorString = m_Selected_DestinationATCRouteResult;
            if (!String.IsNullOrEmpty(m_Selected_Alt1ATCRouteResult)) errorString = string.Format("{0}{1}{2}", errorString, string.IsNullOrEmpty(errorString) ? "" : ", ", m_Selected_Alt1ATCRouteResult);
            if (!String.IsNullOrEmpty(m_Selected_Alt2ATCRouteResult)) errorString = string.Format("{0}{1}{2}", errorString, string.IsNullOrEmpty(errorString) ? "" : ", ", m_Selected_Alt2ATCRouteResult);
            if (!String.IsNullOrEmpty(m_Selected_DaltATCRouteResult)) errorString = string.Format("{0}{1}{2}", errorString, string.IsNullOrEmpty(errorString) ? "" : ", ", m_Selected_DaltATCRouteResult);

            // Critical severity makes FlightCalculationValidationResult format this as the fatal
            // navigation message.
            if (!string.IsNullOrEmpty(errorString))
            {
                //display the error message all the time not only when switching the route tab twice.
                return FlightCalculationValidationResult.GetErrorResult(errorString, ValidationErrorType.FlightRouteNav, SeverityLevel.Critical);
            }
            
            return FlightCalculationValidationResult.GetValidResult();
        }

        /// <summary>
        /// Returns true only when the validator reports IsValid as true. A null result or any
        /// exception gives false, and the exception is logged as a critical error.
        /// </summary>
        private static bool NavValidateRoute(EFlightSpecification flightSpec, SpecificRouteType specificRouteType, string atcRoute, string flightLevel)
        {
            bool valid = false;

            try
            {
                // The airports are picked per route type. A null airport throws on .Identifier
                // here, so it ends in the catch and counts as a failed check.
                string departureAirport = flightSpec.DepartureAirportOf(specificRouteType).Identifier;
                string destinationAirport = flightSpec.DestinationAirportOf(specificRouteType).Identifier;

                // A new RouteValidator is built for every check from the spec's departure time and
                // user.
                var routeValidator = new RouteValidator(flightSpec.DepartureTime, flightSpec.User);
                var validationResult = routeValidator.ValidateRoute(flightSpec.DepartureTime, flightSpec.User, flightLevel, departureAirport, destinationAirport, atcRoute, true, null);
                valid = validationResult?.IsValid == true;
            }
            catch (Exception ex)
            {
                ASLog log = ASLogManager.Instance.GetLogger(typeof(FlightRouteNavValidator));
                log.CriticalError("Route Nav validation error", ex);
            }

            return valid;
        }

        /// <summary>
        /// The cache key of a route's check: the route string and the other inputs of the check.
        /// </summary>
        private static string ValidationKey(EFlightSpecification flightSpec, SpecificRouteType specificRouteType, string atcRoute, int flightLevel)
        {
            // The key has the form route|level|departure id|destination id|departure time|user
            // name. The ?. operators let a missing airport or user become an empty field instead
            // of throwing, since string.Join writes null as empty.
            return string.Join("|", atcRoute, flightLevel, flightSpec.DepartureAirportOf(specificRouteType)?.Identifier,
                flightSpec.DestinationAirportOf(specificRouteType)?.Identifier, flightSpec.DepartureTime, flightSpec.User?.UserNameString);
        }

        public static bool GetSelectedRoutesNavValideState
        {
            get
            {
                // True only when all four labels are null or empty, which includes route types
                // never checked.
                var result = false;
                if (String.IsNullOrEmpty(m_Selected_DestinationATCRouteResult) &&
                    String.IsNullOrEmpty(m_Selected_Alt1ATCRouteResult) &&
                    String.IsNullOrEmpty(m_Selected_Alt2ATCRouteResult) &&
                    String.IsNullOrEmpty(m_Selected_DaltATCRouteResult))
                {
                    result = true;
                }
                return result;
            }
        }

        public static void SetSpecificRouteNavValidationState(SpecificRouteType specificRouteType)
        {
            // Marks a route type as failed using the enum name as its label. This applies to the
            // alternates too, whose own check would write ALTN1, ALTN2 or T/O ALTN instead. The
            // cached key is left alone, so the label stays until that route's key changes or the
            // route goes missing. Other enum values are ignored.
            switch (specificRouteType)
            {
                case SpecificRouteType.Destination:
                    m_Selected_DestinationATCRouteResult = specificRouteType.ToString();
                    break;
                case SpecificRouteType.First:
                    m_Selected_Alt1ATCRouteResult = specificRouteType.ToString();
                    break;
                case SpecificRouteType.Second:
                    m_Selected_Alt2ATCRouteResult = specificRouteType.ToString();
                    break;
                case SpecificRouteType.Decision:
                    m_Selected_DaltATCRouteResult = specificRouteType.ToString();
                    break;
            }
        }

        /// <summary>
        /// Sets the result to empty rather than null; both read as passing. The cached route key
        /// stays, so the route is not checked again until it or the other inputs of its check
        /// change.
        /// </summary>
        public static void ClearSpecificRouteNavValidationState(SpecificRouteType specificRouteType)
        {
            // Route types outside these four cases leave every label unchanged.
            switch (specificRouteType)
            {
                case SpecificRouteType.Destination:
                    m_Selected_DestinationATCRouteResult = string.Empty;
                    break;
                case SpecificRouteType.First:
                    m_Selected_Alt1ATCRouteResult = string.Empty;
                    break;
                case SpecificRouteType.Second:
                    m_Selected_Alt2ATCRouteResult = string.Empty;
                    break;
                case SpecificRouteType.Decision:
                    m_Selected_DaltATCRouteResult = string.Empty;
                    break;
            }
        }
    }
}
