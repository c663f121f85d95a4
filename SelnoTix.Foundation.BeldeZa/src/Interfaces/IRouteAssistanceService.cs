/*
 * Requests numberOfRoutes route suggestions for a flight plan given as EDTOFlightLog, using a
 * speed and lists of via and not-via points.
 */
using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRouteAssistanceService {
        clsRouteAssistanceReply RouteAssistance(EDTOFlightLog flightPlanAsFlightLog, int speed, IReadOnlyList<string> viaPoints, IReadOnlyList<string> notViaPoints, int numberOfRoutes);
    }
}
