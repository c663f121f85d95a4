/*
 * Holds one airport's NOTAM text and fetches it on its own BackgroundWorker, asking
 * MNotamDataManager for that airport's identifier with the item's User. Update starts the fetch
 * or, if one is running, flags a single rerun that RunWorkerCompleted starts. Every completed run,
 * successful or not, raises NOTAMUpdated, which each fetcher that added the airport receives.
 */
using System;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System.ComponentModel;
using SelnoTix.Utility.ASErrorHandling;
using ASNotamData.Mediator;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public class EtopsAirportNOTAMFetcherItem : IDisposable
    {
        private readonly BackgroundWorker m_BackgroundWorker;
        private readonly ASLog m_Log;
        private bool m_ShouldRunBackgroundWorkerProcessAgain;
        private readonly object m_BackgroundWorkerLock = new object();
        public EtopsAirportNOTAMFetcherItem(IAirport airport, IUser user)
        {
            m_Log = ASLogManager.Instance.GetLogger(typeof(EtopsAirportNOTAMFetcherItem));
            Airport = airport;
            User = user;
            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.DoWork += m_BackgroundWorker_DoWork;
            m_BackgroundWorker.RunWorkerCompleted += m_BackgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Raised even when DoWork caught an exception, so the event does not prove that NOTAMText
        /// changed. A pending rerun is then started under the lock.
        /// </summary>
        private void m_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnNOTAMUpdated(null);
            lock (m_BackgroundWorkerLock)
            {
                if (m_ShouldRunBackgroundWorkerProcessAgain)
                {
                    m_ShouldRunBackgroundWorkerProcessAgain = false;
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
        }

        public event EventHandler NOTAMUpdated;
        protected virtual void OnNOTAMUpdated(EventArgs e)
        {
            var handler = this.NOTAMUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        /// NOTAMText and LastUpdated change only after a successful fetch. A failed fetch leaves
        /// both as they were, so the item is still stale on the next pass and gets fetched again.
        /// </summary>
        private void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.NOTAMText = GetNOTAMText();
                this.LastUpdated = DateTime.UtcNow;
            }
            catch (Exception exc)
            {
                m_Log.DebugFormat("Exception occurred in BackgroundWorker DoWork Method: {0}", exc);
            }
        }

        /// <summary>
        /// Calls made while a fetch is running only set one flag, so several of them lead to a
        /// single extra fetch after the current one.
        /// </summary>
        public void Update()
        {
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

        public bool IsNOTAMFetcherBusy
        {
            get
            {
                return m_BackgroundWorker.IsBusy;
            }
        }

        /// <summary>
        /// Asks for one airport by wrapping its Identifier in a one-element array.
        /// </summary>
        private string GetNOTAMText()
        {
            var aptBadgeIDArray = new[] { this.Airport.Identifier };

            string notamText = MNotamDataManager.Instance.GetNonFlightAirfieldNotams(this.User, aptBadgeIDArray, true);
            return notamText;
        }

        public IAirport Airport { get; set; }
        public IUser User { get; set; }

        /// <summary>
        /// Null until the first successful fetch.
        /// </summary>
        public string NOTAMText { get; set; }
        /// <summary>
        /// Holds DateTime.MinValue until the first successful fetch; with an ordinary refresh
        /// interval, the fetcher's age check therefore finds a new item stale on its first pass.
        /// </summary>
        public DateTime LastUpdated { get; private set; }

        #region IDisposable Support

        /// <summary>
        /// Disposes the worker only; subscribers to NOTAMUpdated are left attached.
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
