/*
 * Runs the flight-spec checks in a fixed order: route navigation, then the aircraft, then mass
 * limits. It returns the first failing result from the first two checks. A mass-limit failure only
 * sends a warning notification tagged with the spec's id, and the call still returns a valid
 * result. A static id holds one earlier notification, which is withdrawn at the start of every
 * run.
 */
using System;

using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Utility.ASErrorHandling;

using CErrorController;

namespace SelnoTix.Controller.FlightDataController.Validation
{
    public class FlightCalculationValidator
    {
        private static Guid m_LastWarningMessageNavValidSelectedRoutes = Guid.Empty;

        public static FlightCalculationValidationResult ValidateFlightSpecification(EFlightSpecification flightSpec)
        {
            // Guid.Empty means no notification is held. Otherwise the stored one is removed and
            // the id reset before any check runs, so it is gone even when a check then fails.
            if (m_LastWarningMessageNavValidSelectedRoutes != Guid.Empty)
            {
                CInfoErrorController.Instance.RemoveNotification(m_LastWarningMessageNavValidSelectedRoutes);
                m_LastWarningMessageNavValidSelectedRoutes = Guid.Empty;
            }

            // valid NAV routes
            var result = FlightRouteNavValidator.NavValidateSelectedRoutes(flightSpec);
            if (result.HasErrors)
            {
                return result;
            }

            // Aircraft valid
            result = AircraftValidator.ValidateAircraft(flightSpec);
            if (result.HasErrors)
            {
                return result;
            }

            // Aircraft within MTOM or cruise weight
            result = AircraftValidator.ValidateAircraftMaxTakeoffMassAndCruiseWeightLimit(flightSpec, SeverityLevel.Warning);
            if (result.HasErrors)
            {
                // In this case, we simply warn the user
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, result.ErrorMessage, flightSpec?.UniqueId);
            }
            
            return FlightCalculationValidationResult.GetValidResult();
        }

        /// <summary>
        /// The id is set through this property, so the next validation run removes that
        /// notification.
        /// </summary>
        public static Guid LastWarningMessageNavValidSelectedRoutes
        {
            get { return m_LastWarningMessageNavValidSelectedRoutes; }
            set { m_LastWarningMessageNavValidSelectedRoutes = value; }
        }
    }
}
