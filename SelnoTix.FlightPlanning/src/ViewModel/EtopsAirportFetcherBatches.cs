using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Batch mode of the WX fetcher: with a BatchSize, the stale airports of an update pass are
    /// fetched BatchSize at a time on the fetcher's worker, and BatchUpdated reports each batch
    /// once all its items are done, with the id of the pass. CancelUpdate drops the batches not
    /// started yet. Without a BatchSize every item is started at once, as before.
    /// </summary>
    public partial class EtopsAirportWXFetcher
    {
        private readonly List<EtopsAirportWXFetcherItem> m_QueuedItems = new List<EtopsAirportWXFetcherItem>();
        private volatile bool m_CancelRequested;

        public int BatchSize { get; set; }

        public event Action<List<EtopsAirportWXFetcherItem>, Guid> BatchUpdated;

        public void CancelUpdate() => m_CancelRequested = true;

        private void QueueUpdate(EtopsAirportWXFetcherItem item)
        {
            if (BatchSize > 0) m_QueuedItems.Add(item);
            else item.Update();
        }

        private void RunQueuedBatches()
        {
            m_CancelRequested = false;
            var jobId = Guid.NewGuid();
            var queued = m_QueuedItems.ToList();
            m_QueuedItems.Clear();
            for (int i = 0; i < queued.Count && !m_CancelRequested; i += BatchSize)
            {
                var batch = queued.Skip(i).Take(BatchSize).ToList();
                batch.ForEach(item => item.Update());
                while (batch.Any(item => item.IsWXFetcherBusy)) Thread.Sleep(100);
                BatchUpdated?.Invoke(batch, jobId);
            }
        }
    }

    /// <summary>Batch mode of the NOTAM fetcher, as for the WX fetcher.</summary>
    public partial class EtopsAirportNOTAMFetcher
    {
        private readonly List<EtopsAirportNOTAMFetcherItem> m_QueuedItems = new List<EtopsAirportNOTAMFetcherItem>();
        private volatile bool m_CancelRequested;

        public int BatchSize { get; set; }

        public event Action<List<EtopsAirportNOTAMFetcherItem>, Guid> BatchUpdated;

        public void CancelUpdate() => m_CancelRequested = true;

        private void QueueUpdate(EtopsAirportNOTAMFetcherItem item)
        {
            if (BatchSize > 0) m_QueuedItems.Add(item);
            else item.Update();
        }

        private void RunQueuedBatches()
        {
            m_CancelRequested = false;
            var jobId = Guid.NewGuid();
            var queued = m_QueuedItems.ToList();
            m_QueuedItems.Clear();
            for (int i = 0; i < queued.Count && !m_CancelRequested; i += BatchSize)
            {
                var batch = queued.Skip(i).Take(BatchSize).ToList();
                batch.ForEach(item => item.Update());
                while (batch.Any(item => item.IsNOTAMFetcherBusy)) Thread.Sleep(100);
                BatchUpdated?.Invoke(batch, jobId);
            }
        }
    }
}
