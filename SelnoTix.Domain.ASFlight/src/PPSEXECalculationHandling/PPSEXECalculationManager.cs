/*
 * Connects calculation requests to a prioritized queue that a consumer drains through a performer.
 * Start hands the queue and performer to the consumer once, and repeat calls are ignored. Each
 * Request method builds a calculation of one fixed type through the data helper, which is read
 * from its locator on every call, pushes it, and returns the push result. Main, force and dispatch
 * take their route from the specification, while compare and PDP calls pass their own route.
 */
using System;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// Global access point for the manager; the property has no default, so it is null until
    /// something assigns it.
    /// </summary>
    public static class PPSEXECalculationManagerLocator
    {
        public static IPPSEXECalculationManager PPSEXECalculationManager { get; set; }
    }
    public class PPSEXECalculationManager : IPPSEXECalculationManager
    {
        /// <summary>
        /// Set only by Start; nothing here resets it, so the consumer can be started only once per
        /// manager.
        /// </summary>
        private bool _isRunning;
        private readonly IPPSEXECalculationPrioritizedQueue _queue;
        private readonly IPPSEXECalculationConsumer _consumer;
        private readonly IPPSEXECalculationPerformer _performer;
        
        public PPSEXECalculationManager(IPPSEXECalculationPrioritizedQueue queue, IPPSEXECalculationConsumer consumer, IPPSEXECalculationPerformer performer)
        {
            _isRunning = false;
            _queue = queue;
            _consumer = consumer;
            _performer = performer;
        }

        /// <summary>
        /// Requests can be pushed before Start, but nothing here hands the queue to a consumer
        /// until Start runs.
        /// </summary>
        public void Start()
        {
            if (_isRunning)
            {
                return;
            }

            _consumer.Start(_queue, _performer);
            _isRunning = true;
        }

        public bool RequestMainCalculation(EFlightSpecification flightSpecification, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction)
        {
            var calculation = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.CreatePPSEXECalculationObject(flightSpecification, flightSpecification.FlightRoute, EFlightCalculationType.Main, calculationFunction, callbackAction);
            return _queue.PushCalculation(calculation);
        }

        public bool RequestCompareCalculation(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction)
        {
            var calculation = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.CreatePPSEXECalculationObject(flightSpecification, flightRoute, EFlightCalculationType.RouteCompareSimple, calculationFunction, callbackAction);
            return _queue.PushCalculation(calculation);
        }

        public bool RequestForceCalculation(EFlightSpecification flightSpecification, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction)
        {
            var calculation = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.CreatePPSEXECalculationObject(flightSpecification, flightSpecification.FlightRoute, EFlightCalculationType.ForceCalculation, calculationFunction, callbackAction);
            return _queue.PushCalculation(calculation);
        }

        public bool RequestDispatchCalculation(EFlightSpecification flightSpecification, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction)
        {
            var calculation = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.CreatePPSEXECalculationObject(flightSpecification, flightSpecification.FlightRoute, EFlightCalculationType.DispatchCalculation, calculationFunction, callbackAction);
            return _queue.PushCalculation(calculation);
        }

        public bool RequestPDPBaselineCalculation(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction)
        {
            var calculation = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.CreatePPSEXECalculationObject(flightSpecification, flightRoute, EFlightCalculationType.PDPBaselineCalculation, calculationFunction, callbackAction);
            return _queue.PushCalculation(calculation);
        }

        public bool RequestPDPPointCandidateCalculation(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackAction)
        {
            var calculation = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper.CreatePPSEXECalculationObject(flightSpecification, flightRoute, EFlightCalculationType.PDPPointCandidateCalculation, calculationFunction, callbackAction);
            return _queue.PushCalculation(calculation);
        }

        /// <summary>
        /// Aborts the module's calculations that are still queued first, then has the performer
        /// drop the ones it already holds.
        /// </summary>
        public void RemoveAllCalculationsCreatedByModule(Guid uniqueModuleGuid)
        {
            _queue.AbortAllCalculationsCreatedByModule(uniqueModuleGuid);
            _performer.RemoveAllCalculationsCreatedByModule(uniqueModuleGuid);
        }
    }
}
