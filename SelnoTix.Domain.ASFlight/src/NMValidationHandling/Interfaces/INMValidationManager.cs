/*
 * Contract for getting NM validation results for a flight log, matching a validation against
 * earlier ones, pruning stored requests by age and building the EDTOFlightLog input from flight
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightValidation;

namespace SelnoTix.Domain.ASFlight.NMValidationHandling.Interfaces
{
    public interface INMValidationManager
    {
        /// <summary>
        /// returns validation object either from cache or generated via call to NM service
        /// </summary>
        EFlightValidationResult RequestNMValidationResult(EDTOFlightLog input);
        /// <summary>
        /// Looks for an equivalent validation among the given list of earlier ones.
        /// </summary>
        INMValidation FindMatchInPrevious(INMValidation validation, List<INMValidation> previousValidations);
        /// <summary>
        /// The age limit is given in milliseconds, and the result is an int count.
        /// </summary>
        int RemoveAllPreviousRequestsExceedingShelflife(int shelflifeMilliseconds);
        /// <summary>
        /// Builds the request input; the parameter names give distance in nautical miles and flight
        /// time in minutes.
        /// </summary>
        EDTOFlightLog CreateEDTOFlightLog(IUser user, IEAircraft aircraft, IEFlightRules flightRules, IEATCTypeOfFlight typeOfFlight, int cruiseSpeed, IAirport departureAirport, IAirport destinationAirport, DateTime departureTime, int flightLevel, string atcRoute, int distanceInNauticalMiles, double flighTimeInMinutes);

    }
}
