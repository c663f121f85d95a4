/*
 * Defines an adapter that calculates finalized or draft flight logs for a route, compares a list
 * of routes, reports progress and can be closed. Unlike IFlightCalculator, it takes the concrete
 * EFlightSpecification throughout and has no callbacks.
 */
namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    using SelnoTix.Domain.ASFlight.FlightSpecification;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.Domain.ASRoute;
    using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
    using System.Collections.Generic;

    public interface IFlightCalculatorAdapter : ISubject
    {
        IFlightLog CalculateFinalizedFlightLog(EFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType flightCalculationType);

        IFlightLog CalculateDraftFlightLog(EFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType flightCalculationType);

        bool CompareRoutes(
            EFlightSpecification flightSpec,
            List<EFlightRoute> routes);

        event ProgressEventHandler ProgressEvent;

        void Close();
    }
}
