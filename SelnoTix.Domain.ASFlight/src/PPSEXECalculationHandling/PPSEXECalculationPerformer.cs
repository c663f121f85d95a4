/*
 * Runs one calculation request per call and writes its timing, decision, output and any exception
 * onto that request. When a data helper is present, a main calculation first gets its FLT input
 * built and sanitized. That text is compared with the last invoked main calculation of the same
 * creator module, and identical text copies that flight log instead of calling the calculation
 * function. Only a successfully invoked main calculation becomes the module's previous one. These
 * entries live in a dictionary guarded by m_Lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// Runs the calculations the consumer hands over, one at a time. Before a main calculation
    /// runs, its sanitized FLT input is compared with the module's previous main calculation: the
    /// same input reuses that flight log. Force, dispatch and the other types always run. An
    /// exception of the calculation is kept on it.
    /// </summary>
    public class PPSEXECalculationPerformer : IPPSEXECalculationPerformer
    {
        /// <summary>
        /// Holds at most one entry per creator module: its latest successfully invoked main
        /// calculation. A newer invoked main replaces it, and RemoveAllCalculationsCreatedByModule
        /// deletes it.
        /// </summary>
        private readonly Dictionary<Guid, IPPSEXECalculation> m_PreviousMain = new Dictionary<Guid, IPPSEXECalculation>();
        private readonly object m_Lock = new object();

        public IPPSEXECalculation PerformCalculation(IPPSEXECalculation calculation)
        {
            // BeginTime is set before any work, so failed and reused calculations carry it too.
            calculation.BeginTime = DateTime.Now;
            try
            {
                IPPSEXECalculationInput input = calculation.Input;
                IPPSEXECalculationDataHelper helper = PPSEXECalculationDataHelperLocator.PPSEXECalculationDataHelper;
                // If no helper is registered, no sanitized text exists, and main calculations are
                // always invoked.
                if (input.CalculationType == EFlightCalculationType.Main && helper != null)
                {
                    // The FLT data is stored on the input itself and is built with the
                    // calculation's own UniqueGuid.
                    input.FLTFileData = helper.GetFLTFileData(input.FlightSpecification, input.FlightRoute, input.CalculationType, calculation.UniqueGuid);
                    calculation.SanitizedFLTFileText = helper.SanitizeFLTDataAsText(input.FLTFileData);
                    // The hash is kept on the calculation so a later request can reject a
                    // different text cheaply.
                    calculation.SanitizedFLTHashCode = calculation.SanitizedFLTFileText.GetHashCode();

                    IPPSEXECalculation previous;
                    // The lock only covers the lookup. The comparison runs outside the lock
                    // against the instance that was read.
                    lock (m_Lock)
                        m_PreviousMain.TryGetValue(calculation.CreatorModuleGuid, out previous);
                    IPPSEXECalculation match = FindMatchInPreviousMain(calculation, previous);
                    if (match != null)
                    {
                        // A reused result shares the previous flight log object and its
                        // calculation guid. The previous entry stays as it is, so later requests
                        // keep comparing against the calculation that was actually invoked.
                        calculation.Output.FlightLog = match.Output.FlightLog;
                        calculation.Output.CalculationGuid = match.Output.CalculationGuid;
                        calculation.CalculationDecision = EPPSEXECalculationDecision.ReusedResult;
                        // Returning inside the try still runs the finally block, so CompleteTime
                        // is set for reused results too.
                        return calculation;
                    }
                }

                // If the function throws, control goes to catch before the decision is set and
                // before the calculation is stored as previous.
                calculation.Output.FlightLog = calculation.CalculationFunction(input.FlightSpecification, input.FlightRoute, input.CalculationType);
                // If the log is an EFlightLog with CalcGuid G, the output guid is G. For any other
                // log type, or a null log, the request's UniqueGuid is used instead.
                calculation.Output.CalculationGuid = (calculation.Output.FlightLog as EFlightLog)?.CalcGuid ?? calculation.UniqueGuid;
                calculation.CalculationDecision = EPPSEXECalculationDecision.Invoked;
                // Only a main calculation that reached this line without an exception is recorded
                // for later reuse.
                if (input.CalculationType == EFlightCalculationType.Main)
                {
                    lock (m_Lock)
                        m_PreviousMain[calculation.CreatorModuleGuid] = calculation;
                }
            }
            catch (Exception ex)
            {
                // The exception is kept rather than rethrown, so the caller always gets the
                // calculation back. CalculationDecision is not changed on this path.
                calculation.Exception = ex;
            }
            finally
            {
                // CompleteTime is set on every path: invoked, reused or failed.
                calculation.CompleteTime = DateTime.Now;
            }
            return calculation;
        }

        public IPPSEXECalculation FindMatchInPreviousMain(IPPSEXECalculation calculation, IPPSEXECalculation previousMainCalculation)
        {
            // There is no match when there is no previous calculation, when it has no flight log,
            // or when it failed.
            if (previousMainCalculation?.Output?.FlightLog == null || previousMainCalculation.Exception != null)
                return null;
            // The hash comparison is only a fast reject, because different texts can share a hash.
            // The ordinal text equality makes the final decision.
            return previousMainCalculation.SanitizedFLTHashCode == calculation.SanitizedFLTHashCode
                && previousMainCalculation.SanitizedFLTFileText == calculation.SanitizedFLTFileText
                ? previousMainCalculation : null;
        }

        public int RemoveAllCalculationsCreatedByModule(Guid moduleGuid)
        {
            lock (m_Lock)
            {
                // Each module has at most one entry, so the count is 1 or 0.
                return m_PreviousMain.Remove(moduleGuid) ? 1 : 0;
            }
        }
    }
}
