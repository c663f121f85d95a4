/*
 * Keeps waiting calculation requests in one list guarded by m_Lock and hands them out by priority.
 * A push wakes every thread blocked in PopCalculation. Each pop re-sorts the whole list by the
 * position of the request's type in s_PriorityOrder, then by creation time. Aborting removes a
 * request that is still waiting and marks it Aborted; a request that has already been popped is
 * out of reach. Dispose sets a flag and wakes the waiting consumers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// The calculation requests waiting for the engine. Pop gives the oldest request of the highest
    /// priority and waits while the queue is empty. Priority by type, highest first: force, dispatch,
    /// main, recalculation, PDP baseline, PDP point candidate, advanced and simple route comparison.
    /// A new main request replaces the main requests its module still has waiting (they are
    /// aborted). Once disposed, Pop throws ObjectDisposedException.
    /// </summary>
    public class PPSEXECalculationPrioritizedQueue : IPPSEXECalculationPrioritizedQueue, IDisposable
    {
        /// <summary>
        /// The array index is the priority, and a lower index comes out first.
        /// </summary>
        private static readonly EFlightCalculationType[] s_PriorityOrder =
        {
            EFlightCalculationType.ForceCalculation,
            EFlightCalculationType.DispatchCalculation,
            EFlightCalculationType.Main,
            EFlightCalculationType.Recalculate,
            EFlightCalculationType.PDPBaselineCalculation,
            EFlightCalculationType.PDPPointCandidateCalculation,
            EFlightCalculationType.RouteCompareAdvanced,
            EFlightCalculationType.RouteCompareSimple
        };

        private readonly List<IPPSEXECalculation> m_Queue = new List<IPPSEXECalculation>();
        private readonly object m_Lock = new object();
        private bool m_Disposed;

        /// <summary>
        /// Example: Main gives index 2 and ForceCalculation gives 0. A type missing from the array
        /// gets the array length, 8, which places it after RouteCompareSimple.
        /// </summary>
        private static int Priority(IPPSEXECalculation calculation) =>
            Array.IndexOf(s_PriorityOrder, calculation.Input.CalculationType) is int i && i >= 0 ? i : s_PriorityOrder.Length;

        public IPPSEXECalculation PopCalculation()
        {
            lock (m_Lock)
            {
                while (true)
                {
                    // The check is repeated after every wake-up, so a consumer woken by Dispose
                    // throws instead of taking work.
                    if (m_Disposed)
                        throw new ObjectDisposedException(nameof(PPSEXECalculationPrioritizedQueue));
                    if (m_Queue.Count > 0)
                    {
                        // OrderBy is a stable sort, so requests with the same priority and the
                        // same CreationTime come out in the order they were pushed.
                        IPPSEXECalculation next = m_Queue.OrderBy(Priority).ThenBy(c => c.CreationTime).First();
                        m_Queue.Remove(next);
                        return next;
                    }
                    // Wait releases m_Lock while blocked and takes it back before the loop checks
                    // the queue again. This lets Push and Dispose enter the lock meanwhile.
                    Monitor.Wait(m_Lock);
                }
            }
        }

        public bool PushCalculation(IPPSEXECalculation calculationObject)
        {
            // A null request is rejected with false rather than an exception.
            if (calculationObject == null)
                return false;
            lock (m_Lock)
            {
                // A request whose UniqueGuid is already waiting is refused, as is any push after
                // Dispose.
                if (m_Disposed || m_Queue.Any(c => c.UniqueGuid == calculationObject.UniqueGuid))
                    return false;
                if (calculationObject.Input.CalculationType == EFlightCalculationType.Main)
                {
                    // ToList takes a snapshot first, because Abort removes items from m_Queue and
                    // enumerating a list while it changes would throw. Main requests of other
                    // modules are left alone.
                    foreach (IPPSEXECalculation superseded in m_Queue.Where(c => c.Input.CalculationType == EFlightCalculationType.Main
                        && c.CreatorModuleGuid == calculationObject.CreatorModuleGuid).ToList())
                        Abort(superseded);
                }
                m_Queue.Add(calculationObject);
                // PulseAll wakes every waiting consumer. Those that find the list already emptied
                // by another consumer go back to waiting.
                Monitor.PulseAll(m_Lock);
                return true;
            }
        }

        public bool AbortCalculation(IPPSEXECalculation request)
        {
            lock (m_Lock)
            {
                // The return value is false for null or for a request that is no longer waiting.
                return request != null && Abort(request);
            }
        }

        public int AbortAllCalculationsCreatedByModule(Guid moduleGuid)
        {
            lock (m_Lock)
            {
                // The snapshot lets Abort remove items safely. Count(Abort) counts only the
                // requests that were actually removed.
                return m_Queue.Where(c => c.CreatorModuleGuid == moduleGuid).ToList().Count(Abort);
            }
        }

        public IReadOnlyCollection<IPPSEXECalculation> PeekAllQueuedCalculations()
        {
            lock (m_Lock)
            {
                // The result is a copy in pop order, so it neither blocks the queue nor changes
                // it.
                return m_Queue.OrderBy(Priority).ThenBy(c => c.CreationTime).ToList().AsReadOnly();
            }
        }

        private bool Abort(IPPSEXECalculation calculation)
        {
            // A request that is not waiting keeps its current CalculationDecision.
            if (!m_Queue.Remove(calculation))
                return false;
            calculation.CalculationDecision = EPPSEXECalculationDecision.Aborted;
            return true;
        }

        public void Dispose()
        {
            lock (m_Lock)
            {
                m_Disposed = true;
                // The flag is set under the lock before PulseAll, so every woken consumer sees it
                // and throws.
                Monitor.PulseAll(m_Lock);
            }
        }
    }
}
