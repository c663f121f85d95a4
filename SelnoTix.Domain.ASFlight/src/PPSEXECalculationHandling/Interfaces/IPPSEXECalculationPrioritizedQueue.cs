using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    /// <summary>
    /// Specifies whether this item should be added or deleted in priority queue.
    /// </summary>
    public interface IPPSEXECalculationPrioritizedQueue
    {
        /// <summary>
        /// Returns oldest item in queue
        /// </summary>
        IPPSEXECalculation PopCalculation();

        /// <summary>
        /// Tries to add new calculation request. Returns false if calculation had too little priority to be added to queue or if same object already exists in the queue
        /// </summary>
        bool PushCalculation(IPPSEXECalculation calculationObject);

        /// <summary>
        /// Aborts given calculation request. Returns false for unsuccesful operation e.g request was not found from the queue.
        /// </summary>
        bool AbortCalculation(IPPSEXECalculation request);

        /// <summary>
        /// Aborts all calculations created by the module
        /// </summary>
        int AbortAllCalculationsCreatedByModule(Guid moduleGuid);

        /// <summary>
        /// Peeks all queued calculation requests, which can be used as previous results. However REMEMBER: Calculation objects in std processing queue may not be in a state to be used as a previous result - e.g outputs may have not been calculated yet because processing is queued and not yet processed.
        /// </summary>
        IReadOnlyCollection<IPPSEXECalculation> PeekAllQueuedCalculations();

    }
}
