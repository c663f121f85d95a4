using System;
using System.Linq;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// What happened to a calculation after it was taken from the queue.
    /// </summary>
    public enum EPPSEXECalculationDecision
    {
        NotSet,

        /// <summary>
        /// Calculation was invoked
        /// </summary>
        Invoked,

        /// <summary>
        /// Result was reused (User produced duplicates)
        /// </summary>
        ReusedResult,

        /// <summary>
        /// Requested action was aborted. Caller is responsible of releaseing resources, if needed.
        /// </summary>
        Aborted
    }
}

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces
{
    public interface IPPSEXECalculationPerformer
    {
        /// <summary>
        /// Runs the calculation or reuses a match, then sets the decision and timings on the same
        /// object.
        /// </summary>
        IPPSEXECalculation PerformCalculation(IPPSEXECalculation calculation);
        /// <summary>
        /// Returns the earlier main calculation when its input matches; otherwise no match.
        /// </summary>
        IPPSEXECalculation FindMatchInPreviousMain(IPPSEXECalculation calculation, IPPSEXECalculation previousMainCalculation);

        /// <summary>
        /// Removes from history all requests created by right module. Returns the number of calculations removed.
        /// </summary>
        int RemoveAllCalculationsCreatedByModule(Guid moduleGuid);
    }
}
