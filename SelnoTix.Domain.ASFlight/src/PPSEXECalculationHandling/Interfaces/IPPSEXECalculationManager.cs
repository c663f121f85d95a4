using System;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightCalculation;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    /// <summary>
    /// Specifies object which handles routing of calculation requests between work queue, object which creates them and call back interfaces
    /// </summary>
    public interface IPPSEXECalculationManager
    {
        /// <summary>
        /// Starts consumer of calculation requests - MUST be called from current thread
        /// </summary>
        void Start();

        /// <summary>
        /// Creates new calculation request with with available data objecta adds it too queue. Previous items in the queue may be aborted.
        /// Returns false when rejecting calculation objects. This may happen when this request is not needed any more because duplicate has already been calculated.
        /// callback action is called when calculation has been completed.
        /// </summary>
        bool RequestMainCalculation(EFlightSpecification flightSpecification, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction);


        /// <summary>
        /// Like above but calculation is forced even though there would be duplicates in the system.
        /// </summary>
        bool RequestCompareCalculation(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction);
        /// <summary>
        /// Bypasses the duplicate check that main requests get.
        /// </summary>
        bool RequestForceCalculation(EFlightSpecification flightSpecification, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction);

        /// <summary>
        /// Each request method returns false when the request is rejected.
        /// </summary>
        bool RequestDispatchCalculation(EFlightSpecification flightSpecification, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction);

        /// <summary>
        /// Baseline and point candidate requests take an explicit route instead of the one in the
        /// specification.
        /// </summary>
        bool RequestPDPBaselineCalculation(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction);
        bool RequestPDPPointCandidateCalculation(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction);

        /// <summary>
        /// Aborts queued work and removes history from a module, for example when it closes.
        /// </summary>
        void RemoveAllCalculationsCreatedByModule(Guid uniqueModuleGuid);
    }
}
