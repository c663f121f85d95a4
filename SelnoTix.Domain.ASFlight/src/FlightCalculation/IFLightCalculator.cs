/*
 * Defines the flight calculator contract: it calculates a flight log or route-compare data for one
 * route, and compares several routes with callbacks for ASException and completion. ProgressEvent
 * and RouteCompareEnded report on that work. As an ISubject and IDisposable, it also offers
 * IsLicensed and Close.
 */
namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    using SelnoTix.Domain.ASFlight.FlightSpecification;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.Domain.ASRoute;
    using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
    using SelnoTix.Utility.ASErrorHandling;
    using System;
    using System.Collections.Generic;

    public interface IFlightCalculator : ISubject, IDisposable
    {
        IFlightLog CalculateFlightLog(IEFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType calculationType);

        bool CalculateRouteCompareData(IEFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType calculationType);

        /// <summary>
        /// Unlike the single-route methods above, which take the IEFlightSpecification interface,
        /// this takes the concrete EFlightSpecification; routeCompareGuid has the same type as the
        /// Guid handed to routeCompareCompletedCallBack.
        /// </summary>
        bool CompareRoutes(
            EFlightSpecification flightSpec,
            List<EFlightRoute> routes,
            Action<ASException> exceptionCallBack,
            EFlightCalculationType flightCalculationType,
            Action<Guid> routeCompareCompletedCallBack,
            Guid routeCompareGuid);

        /// <summary>
        /// Marked Obsolete; its parameter list is identical to CompareRoutes, so a call can be
        /// switched to CompareRoutes without changing its arguments.
        /// </summary>
        [Obsolete]
        bool CompareRoutesOld(
            EFlightSpecification flightSpec,
            List<EFlightRoute> routes,
            Action<ASException> exceptionCallBack,
            EFlightCalculationType flightCalculationType,
            Action<Guid> routeCompareCompletedCallBack,
            Guid routeCompareGuid);

        event ProgressEventHandler ProgressEvent;

        event EventHandler RouteCompareEnded;

        bool IsLicensed(EFlightSpecification flightSpec);

        void Close();
    }
}
