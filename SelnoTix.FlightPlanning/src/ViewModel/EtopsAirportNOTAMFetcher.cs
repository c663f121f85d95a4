/*
 * Keeps a set of airports, shared by every instance through a static dictionary keyed by
 * identifier, and refreshes their NOTAM text in the background. UpdateAll or UpdateAirportsInList
 * starts this class's BackgroundWorker, whose DoWork walks every stored item, hands each one older
 * than NOTAMRefreshIntervalMinutes to QueueUpdate and then calls RunQueuedBatches once. Each item
 * raises NOTAMUpdated when its own worker completes, and this class forwards that as its own
 * NOTAMUpdated. When no item was stale, RunWorkerCompleted raises the event itself, so callers
 * still hear back once. Calls made while the worker is busy fold into one rerun, and the Get
 * methods build text or item lists from what each item last fetched.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using System.ComponentModel;
using ASNotamData.Mediator;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class EtopsAirportNOTAMFetcher : IDisposable
    {
        /// <summary>
        /// This is static, so every fetcher instance shares the same airports. Each item reports to
        /// every instance that added it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, EtopsAirportNOTAMFetcherItem> m_Airports = new ConcurrentDictionary<string, EtopsAirportNOTAMFetcherItem>();
        /// <summary>
        /// BackgroundWorker allows one run at a time, so the update methods check IsBusy before
        /// calling RunWorkerAsync.
        /// </summary>
        private readonly BackgroundWorker m_BackgroundWorker;
        /// <summary>
        /// Stays true only when the last DoWork pass queued no item; RunWorkerCompleted then raises
        /// NOTAMUpdated itself, because no item fetch will raise it.
        /// </summary>
        private bool m_ShouldRaiseUpdatedEvent;
        private static readonly ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(EtopsAirportNOTAMFetcher)); 
        /// <summary>
        /// Set when an update is asked for while the worker is busy; any number of such calls
        /// collapse into a single rerun. Read and written under m_BackgroundWorkerLock.
        /// </summary>
        private bool m_ShouldRunBackgroundWorkerProcessAgain;
        private readonly object m_BackgroundWorkerLock = new object();
        public EtopsAirportNOTAMFetcher()
        {
            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.DoWork += m_BackgroundWorker_DoWork;
            m_BackgroundWorker.RunWorkerCompleted += m_BackgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Adds the airport under its Identifier if absent, creating an item that fetches with this
        /// instance's User as it is at that moment; other instances later reuse that item and its
        /// User. For an airport already present, the handler is removed and then added, so this
        /// instance ends up subscribed exactly once even if it adds the same airport twice, while a
        /// second instance adding it gets its own subscription. A null airport is ignored.
        /// </summary>
        public void AddAirport(IAirport airport)
        {
            if (airport == null)
                return;
            if (!m_Airports.ContainsKey(airport.Identifier))
            {
                m_Log.DebugFormat("Adding airport: {0}", airport.Identifier);
                var newAptNOTAM = new EtopsAirportNOTAMFetcherItem(airport, this.User);
                newAptNOTAM.NOTAMUpdated += EtopsAirportNOTAMFetcherItem_NOTAMUpdated;
                m_Airports.TryAdd(airport.Identifier, newAptNOTAM);
            }
            else
            {
                EtopsAirportNOTAMFetcherItem existingAptNOTAM;
                if (m_Airports.TryGetValue(airport.Identifier, out existingAptNOTAM))
                {
                    existingAptNOTAM.NOTAMUpdated -= EtopsAirportNOTAMFetcherItem_NOTAMUpdated;
                    existingAptNOTAM.NOTAMUpdated += EtopsAirportNOTAMFetcherItem_NOTAMUpdated;
                }
            }
        }
        /// <summary>
        /// Removes the airport from the dictionary every instance shares, so it drops out of the
        /// updates and text of every instance, not only this one. A null airport or an identifier
        /// not present does nothing.
        /// </summary>
        public void RemoveAirport(IAirport airport)
        {
            if (airport == null)
                return;
            EtopsAirportNOTAMFetcherItem aptNOTAM;
            m_Airports.TryRemove(airport.Identifier, out aptNOTAM);
        }

        /// <summary>
        /// An item's completion, for any airport this instance subscribed to, is forwarded with
        /// this fetcher as sender and null arguments.
        /// </summary>
        private void EtopsAirportNOTAMFetcherItem_NOTAMUpdated(object sender, EventArgs e)
        {
            OnNOTAMUpdated(null);
        }
        public event EventHandler NOTAMUpdated;
        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot leave a null to invoke. Handlers run on the
        /// thread that calls this method.
        /// </summary>
        protected virtual void OnNOTAMUpdated(EventArgs e)
        {
            EventHandler handler = this.NOTAMUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Starts a background pass over all stored airports or, if one is running, marks that
        /// another pass should follow it.
        /// </summary>
        public void UpdateAll()
        {
            m_Log.Debug("Updating NOTAMs for all airports");
            if (m_BackgroundWorker.IsBusy)
            {
                m_Log.Debug("m_BackgroundWorker is busy - waiting");
                lock (m_BackgroundWorkerLock)
                    m_ShouldRunBackgroundWorkerProcessAgain = true;
                return;
            }
            m_Log.Debug("Running m_BackgroundWorker async");
            m_BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// When the worker is busy the list is not stored; only the rerun flag is set, and the
        /// rerun started from RunWorkerCompleted passes no argument.
        /// </summary>
        public void UpdateAirportsInList(IEnumerable<IAirport> airportList)
        {
            m_Log.Debug("Updating NOTAMs for airports");
            if (m_BackgroundWorker.IsBusy)
            {
                m_Log.Debug("m_BackgroundWorker is busy - waiting");
                lock (m_BackgroundWorkerLock)
                    m_ShouldRunBackgroundWorkerProcessAgain = true;
                return;
            }
            m_Log.Debug("Running m_BackgroundWorker async");
            m_BackgroundWorker.RunWorkerAsync(airportList);
        }

        /// <summary>
        /// True while any shared item's own fetch is running, including items started through
        /// another instance, or while this instance's worker is running.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (m_Airports.Values.Any(
                        airport => airport.IsNOTAMFetcherBusy))
                {
                    m_Log.Debug("airport.IsNOTAMFetcherBusy == true");
                    return true;
                }

                return m_BackgroundWorker.IsBusy;
            }
        }
        /// <summary>
        /// Minimum age of an item's LastUpdated before a pass fetches it again; zero or a negative
        /// value makes every item stale on each pass.
        /// </summary>
        public int NOTAMRefreshIntervalMinutes { get; set; }

        /// <summary>
        /// Handed to each item when AddAirport creates it; changing it later does not change items
        /// that already exist.
        /// </summary>
        public IUser User { get; set; }
        private void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            doUpdateAirports();
        }
        /// <summary>
        /// The flag is cleared as soon as one item is stale, so it stays true only when nothing was
        /// queued. ConcurrentDictionary.Values returns a snapshot, so AddAirport or RemoveAirport
        /// on another thread does not disturb the loop. Any exception, including one from
        /// RunQueuedBatches, is only logged, and RunWorkerCompleted still follows with the flag as
        /// it stood.
        /// </summary>
        private void doUpdateAirports()
        {

            try
            {
                m_ShouldRaiseUpdatedEvent = true;
                foreach (var airport in  m_Airports.Values)
                {
                    m_Log.DebugFormat("Check if NOTAMs for {0} should be updated", airport.Airport.Identifier);
                    if (ShouldNOTAMBeUpdated(airport.LastUpdated))
                    {
                        m_Log.DebugFormat("Updating NOTAMs for {0}", airport.Airport.Identifier);
                        // Don't raise the NOTAMUpdated event here - it'll be raised when each Airport NOTAMFetcherItem update is done
                        m_ShouldRaiseUpdatedEvent = false;  
                        QueueUpdate(airport);
                    }
                }
                RunQueuedBatches();
            }
            catch(Exception exc)
            {
                m_Log.DebugFormat("Exception occurred in Background Worker DoWork method {0}", exc);
            }
        }
        /// <summary>
        /// BackgroundWorker raises this after DoWork returns, on the synchronization context
        /// captured when RunWorkerAsync was called, if there was one.
        /// </summary>
        private void m_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raise the NOTAM Updated event - because it won't be raised from the EtopsAirportNOTAMFetcherItem NOTAM updated as all of those equests should have completed
            if (m_ShouldRaiseUpdatedEvent)
            {
                m_Log.Debug("Raising NOTAM updated event");
                OnNOTAMUpdated(null);
            }

            // A pending rerun clears the flag and restarts the worker under the lock, so requests
            // made during the finished run lead to one more run.
            lock (m_BackgroundWorkerLock)
            {
                if (m_ShouldRunBackgroundWorkerProcessAgain)
                {
                    m_ShouldRunBackgroundWorkerProcessAgain = false;
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }

        }
        /// <summary>
        /// Example: with an interval of 30 and LastUpdated 10 minutes ago, the cutoff of 30 minutes
        /// ago is earlier, so this returns false and the item is skipped. An item never fetched
        /// still holds DateTime.MinValue and comes out stale.
        /// </summary>
        private bool ShouldNOTAMBeUpdated(DateTime lastUpdated)
        {
            if (DateTime.UtcNow.AddMinutes(-NOTAMRefreshIntervalMinutes) < lastUpdated)
                return false;
            return true;
        }


        /// <summary>
        /// Joins each item as identifier, newline, text, with a newline before every later
        /// identifier: airports A and B give A, newline, A's text, newline, B, newline, B's text.
        /// Order follows the dictionary's enumeration, and a null NOTAMText comes out empty because
        /// AppendFormat formats null as an empty string.
        /// </summary>
        public string GetNOTAMTextForAllAirports()
        {
            m_Log.Debug("Getting NOTAM Text for all airports");
            var sb = new StringBuilder();
            foreach (var airport in m_Airports.Values)
            {
                if (sb.Length == 0)
                    sb.AppendFormat("{0}{1}{2}", airport.Airport.Identifier, Environment.NewLine, airport.NOTAMText);
                else
                    sb.AppendFormat("{0}{1}{0}{2}", Environment.NewLine, airport.Airport.Identifier, airport.NOTAMText);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same layout as GetNOTAMTextForAllAirports, but in airportList's order; airports never
        /// added are skipped, and one listed twice appears twice. A null airportList makes Where
        /// throw ArgumentNullException.
        /// </summary>
        public string GetNOTAMTextForAirportList(IEnumerable<IAirport> airportList)
        {
            m_Log.Debug("Getting NOTAM Text for a list of airports");
            var sb = new StringBuilder();
            foreach (var airport in airportList.Where(a => m_Airports.Values.Any(ad => ad.Airport.Identifier == a.Identifier)))
            {
                var notamText = m_Airports[airport.Identifier].NOTAMText;
                if (sb.Length == 0)
                    sb.AppendFormat("{0}{1}{2}", airport.Identifier, Environment.NewLine, notamText);
                else
                    sb.AppendFormat("{0}{1}{0}{2}", Environment.NewLine, airport.Identifier, notamText);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the shared item objects themselves in airportList's order, skipping airports
        /// never added, so callers see later updates to those items.
        /// </summary>
        public List<EtopsAirportNOTAMFetcherItem> GetNOTAMsForAirportList(IEnumerable<IAirport> airportList)
        {
            var returnList = new List<EtopsAirportNOTAMFetcherItem>();
            foreach (var airport in airportList.Where(a => m_Airports.Values.Any(ad => ad.Airport.Identifier == a.Identifier)))
            {
                returnList.Add(m_Airports[airport.Identifier]);
            }

            return returnList;
        }


        #region IDisposable Support

        /// <summary>
        /// Disposes only this instance's worker; the items in the shared dictionary stay there for
        /// the other instances.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_BackgroundWorker?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
