/*
 * Keeps airports shared by every instance in a static dictionary and refreshes their weather text
 * in the background. UpdateAll starts this class's BackgroundWorker over all items, while
 * UpdateAirportsInList passes a list so DoWork looks only at stored items whose identifier appears
 * in it. Items older than WXRefreshIntervalMinutes go to QueueUpdate, and RunQueuedBatches runs
 * once after the loop. Each item raises WXUpdated when its own worker completes and this class
 * forwards it, while RunWorkerCompleted raises it directly when nothing was stale. Requests made
 * while busy fold into one rerun, and the Get methods read each item's last fetched text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using System.ComponentModel;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class EtopsAirportWXFetcher : IDisposable
    {
        /// <summary>
        /// This is static, so every fetcher instance shares the same airports. Each item reports to
        /// every instance that added it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, EtopsAirportWXFetcherItem> m_Airports = new ConcurrentDictionary<string, EtopsAirportWXFetcherItem>();
        /// <summary>
        /// BackgroundWorker allows one run at a time, so each update method checks IsBusy before
        /// calling RunWorkerAsync.
        /// </summary>
        private readonly BackgroundWorker m_BackgroundWorker;
        /// <summary>
        /// True after a pass that queued nothing, telling RunWorkerCompleted to raise WXUpdated
        /// itself.
        /// </summary>
        private bool m_ShouldRaiseUpdatedEvent;
        private static readonly ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(EtopsAirportWXFetcher)); 
        /// <summary>
        /// Collapses any number of requests made during a run into one rerun. Guarded by
        /// m_BackgroundWorkerLock.
        /// </summary>
        private bool m_ShouldRunBackgroundWorkerProcessAgain;
        private readonly object m_BackgroundWorkerLock = new object();
        public EtopsAirportWXFetcher()
        {
            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.DoWork += m_BackgroundWorker_DoWork;
            m_BackgroundWorker.RunWorkerCompleted += m_BackgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Creates an item only for a new identifier, using this instance's current User; an
        /// existing item keeps the User it was made with. Removing the handler before adding it
        /// keeps this instance subscribed once however often it adds the airport. A null airport is
        /// ignored.
        /// </summary>
        public void AddAirport(IAirport airport)
        {
            if (airport == null)
                return;
            if (!m_Airports.ContainsKey(airport.Identifier))
            {
                m_Log.DebugFormat("Adding airport: {0}", airport.Identifier);
                var newAptWX = new EtopsAirportWXFetcherItem(airport, this.User);
                newAptWX.WXUpdated += EtopsAirportWXFetcherItem_WXUpdated;
                m_Airports.TryAdd(airport.Identifier, newAptWX);
            }
            else
            {
                EtopsAirportWXFetcherItem existingAptWX;
                if (m_Airports.TryGetValue(airport.Identifier, out existingAptWX))
                {
                    existingAptWX.WXUpdated -= EtopsAirportWXFetcherItem_WXUpdated;
                    existingAptWX.WXUpdated += EtopsAirportWXFetcherItem_WXUpdated;
                }
            }
        }
        /// <summary>
        /// The dictionary is static, so this takes the airport away from every instance. A null
        /// airport or an unknown identifier does nothing.
        /// </summary>
        public void RemoveAirport(IAirport airport)
        {
            if (airport == null)
                return;
            EtopsAirportWXFetcherItem aptWX;
            m_Airports.TryRemove(airport.Identifier, out aptWX);
        }

        /// <summary>
        /// Turns any subscribed item's completion into this fetcher's WXUpdated, with this fetcher
        /// as sender.
        /// </summary>
        private void EtopsAirportWXFetcherItem_WXUpdated(object sender, EventArgs e)
        {
            OnWXUpdated(null);
        }
        public event EventHandler WXUpdated;
        /// <summary>
        /// The local copy keeps a handler removed on another thread from turning into a null call
        /// between the check and the invoke.
        /// </summary>
        protected virtual void OnWXUpdated(EventArgs e)    
        {
            EventHandler handler = this.WXUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Runs a pass over every stored airport, or flags a rerun if a pass is under way.
        /// </summary>
        public void UpdateAll()
        {
            m_Log.Debug("Updating WX for all airports");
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
        /// When the worker is busy the list is not kept: only the rerun flag is set, and the rerun
        /// that RunWorkerCompleted starts has no argument, so in doUpdateAirports it covers every
        /// stored airport.
        /// </summary>
        public void UpdateAirportsInList(IEnumerable<IAirport> airportList)
        {
            m_Log.Debug("Updating WX for airports");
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
        /// Busy if any shared item is fetching, including items started through another instance,
        /// or if this instance's own worker runs.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (m_Airports.Values.Any(airport => airport.IsWXFetcherBusy))
                {
                    m_Log.Debug("airport.IsWXFetcherBusy == true");
                    return true;
                }

                return m_BackgroundWorker.IsBusy;
            }
        }
        /// <summary>
        /// An item is fetched again once its LastUpdated is at least this many minutes old; zero or
        /// less makes every item stale on each pass.
        /// </summary>
        public int WXRefreshIntervalMinutes { get; set; }

        /// <summary>
        /// Copied into each item AddAirport creates; items that already exist keep the User they
        /// were given.
        /// </summary>
        public ASInterfaces.UserInterfaces.IUser User { get; set; }
        private void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            doUpdateAirports(e);
        }
        /// <summary>
        /// An argument that is not an IEnumerable&lt;IAirport&gt;, including the null from
        /// UpdateAll and from the rerun, selects every item. Where is lazy, so the identifier match
        /// runs inside the foreach: with A, B and C stored and a list of B and D, only B is
        /// checked, and D, never added, is ignored. Exceptions are only logged, and
        /// RunWorkerCompleted follows with the flag as it stood.
        /// </summary>
        private void doUpdateAirports(DoWorkEventArgs e)
        {

            try
            {
                m_ShouldRaiseUpdatedEvent = true;
                IEnumerable<IAirport> airportList = e.Argument as IEnumerable<IAirport>;
                IEnumerable<EtopsAirportWXFetcherItem> items;
                if (airportList != null)
                    items = m_Airports.Values.Where(a => airportList.Any(i => a.Airport.Identifier == i.Identifier));
                else
                    items = m_Airports.Values;

                foreach(var airport in items)
                {
                    m_Log.DebugFormat("Check if WX for {0} should be updated", airport.Airport.Identifier);
                    if (ShouldWXBeUpdated(airport.LastUpdated))
                    {
                        m_Log.DebugFormat("Updating WX for {0}", airport.Airport.Identifier);
                        // Don't raise the WXUpdated event here - it'll be raised when each Airport EtopsAirportWXFetcherItem update is done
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
        /// Runs after DoWork, on the synchronization context captured when RunWorkerAsync was
        /// called, if there was one. A pending rerun clears the flag and restarts the worker under
        /// the lock, without an argument.
        /// </summary>
        private void m_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raise the WX Updated event - because it won't be raised from the EtopsAirportWXFetcherItem WX updated as all of those equests should have completed
            if (m_ShouldRaiseUpdatedEvent)
            {
                m_Log.Debug("Raising WX updated event");
                OnWXUpdated(null);
            }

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
        /// Example: an interval of 60 with LastUpdated 90 minutes ago gives a cutoff 60 minutes
        /// ago, which is later than LastUpdated, so this returns true. An item never fetched holds
        /// DateTime.MinValue and is stale.
        /// </summary>
        private bool ShouldWXBeUpdated(DateTime lastUpdated)
        {
            if (DateTime.UtcNow.AddMinutes(-WXRefreshIntervalMinutes) < lastUpdated)
                return false;
            return true;
        }

        /// <summary>
        /// Each item gives its identifier on one line and its text after it, with later identifiers
        /// starting on a new line. Order follows the dictionary's enumeration, and a null WXText
        /// appears as empty.
        /// </summary>
        public string GetWXTextForAllAirports()
        {
            m_Log.Debug("Getting WX Text for all airports");
            var sb = new StringBuilder();
            foreach (var airport in m_Airports.Values)
            {
                if (sb.Length == 0)
                    sb.AppendFormat("{0}{1}{2}", airport.Airport.Identifier, Environment.NewLine, airport.WXText);
                else
                    sb.AppendFormat("{0}{1}{0}{2}", Environment.NewLine, airport.Airport.Identifier, airport.WXText);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same layout as GetWXTextForAllAirports, in airportList's order; airports never added are
        /// skipped, duplicates repeat, and a null airportList makes Where throw.
        /// </summary>
        public string GetWXTextForAirportList(IEnumerable<IAirport> airportList)
        {
            m_Log.Debug("Getting WX Text for a list of airports");
            var sb = new StringBuilder();
            foreach (var airport in airportList.Where(a => m_Airports.Values.Any(ad => ad.Airport.Identifier == a.Identifier)))
            {
                var WXText = m_Airports[airport.Identifier].WXText;
                if (sb.Length == 0)
                    sb.AppendFormat("{0}{1}{2}", airport.Identifier, Environment.NewLine, WXText);
                else
                    sb.AppendFormat("{0}{1}{0}{2}", Environment.NewLine, airport.Identifier, WXText);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the live shared items in airportList's order, so later fetches show through
        /// them.
        /// </summary>
        public List<EtopsAirportWXFetcherItem> GetWXForAirportList(IEnumerable<IAirport> airportList)
        {
            m_Log.Debug("Getting WX for a list of airports");
            var returnList = new List<EtopsAirportWXFetcherItem>();
            foreach (var airport in airportList.Where(a => m_Airports.Values.Any(ad => ad.Airport.Identifier == a.Identifier)))
            {
                returnList.Add(m_Airports[airport.Identifier]);
            }

            return returnList;
        }


        #region IDisposable Support

        /// <summary>
        /// Only this instance's worker is disposed; the shared items remain for the other
        /// instances.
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
