using System;

using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// One queued calculation request: carries its input, the function that computes it, the
    /// callback to notify, timing fields and the outcome, and is passed whole from queue to
    /// performer to callback.
    /// </summary>
    internal class PPSEXECalculation : Interfaces.IPPSEXECalculation
    {
        /// <summary>
        /// The time is taken from the caller rather than read here, so CreationTime matches the
        /// moment the requesting module chose, not when construction ran.
        /// </summary>
        public PPSEXECalculation(Guid moduleGuid, DateTime now, IEFlightSpecification flightSpec, ASRoute.EFlightRoute route,
            FlightCalculation.EFlightCalculationType calculationType,
            Func<IEFlightSpecification, ASRoute.EFlightRoute, FlightCalculation.EFlightCalculationType, IFlightLog> calculationFunction,
            Action<Interfaces.IPPSEXECalculation> callbackAction)
        {
            // A fresh Guid per instance, so two requests with identical input and creator are
            // still told apart.
            UniqueGuid = Guid.NewGuid();
            CreatorModuleGuid = moduleGuid;
            CreationTime = now;
            CallbackAction = callbackAction;
            CalculationFunction = calculationFunction;
            Input = new PPSEXECalculationInput(flightSpec, route, calculationType);
            // Output starts as an empty object rather than null, so the performer can fill it in
            // without a null check.
            Output = new PPSEXECalculationOutput();
        }

        /// <summary>
        /// Identifies a specific calculation
        /// </summary>
        public Guid UniqueGuid { get; }

        /// <summary>
        /// Method that performs the calculation by its internals, and
        /// doesn't know about the queue or the callback methods/actions.
        /// </summary>
        public Func<IEFlightSpecification, ASRoute.EFlightRoute, FlightCalculation.EFlightCalculationType, IFlightLog> CalculationFunction { get; }

        /// <summary>
        /// Action that will be called when the calculation is done - to let the caller _know_ that stuff is done.
        /// </summary>
        public Action<Interfaces.IPPSEXECalculation> CallbackAction { get; }

        /// <summary>
        /// Input captures all aspects of _why_ and _what we're doing_
        /// </summary>
        public Interfaces.IPPSEXECalculationInput Input { get; }

        /// <summary>
        /// Output captures all aspects of _what we produced_ or _why our attempt failed_
        /// also, _what state filled in output_
        /// </summary>
        public Interfaces.IPPSEXECalculationOutput Output { get; }

        /// <summary>
        /// Linked to performance metrics.
        /// </summary>
        public DateTime CreationTime { get; }

        /// <summary>
        /// Linked to performance metrics
        /// </summary>
        public DateTime BeginTime { get; set; }

        /// <summary>
        /// Linked to performance metrics
        /// </summary>
        public DateTime CompleteTime { get; set; }

        /// <summary>
        /// Set after construction; stays null until something assigns it.
        /// </summary>
        public string SanitizedFLTFileText { get; set; }

        /// <summary>
        /// Defaults to 0 until assigned, so 0 does not mean a hash was computed.
        /// </summary>
        public int SanitizedFLTHashCode { get; set; }

        /// <summary>
        /// Identifies the module that put this calculation on the queue - so that the calculation can be collected by the same module
        /// </summary>
        public Guid CreatorModuleGuid { get; }

        /// <summary>
        /// If the calculation needs to know if work needs to be performed and/or cached results can be used.
        /// </summary>
        public EPPSEXECalculationDecision CalculationDecision { get; set; }

        /// <summary>
        /// Exceptions raised in context of the creation and/or handling of this calculation.
        /// </summary>
        public Exception Exception { get; set; }


    }
}
