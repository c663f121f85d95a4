/*
 * Holds one airport's weather text and fetches it on its own BackgroundWorker through a service
 * from WebServiceFactoryFacade, keyed by the airport's identifier and the item's User. After a
 * fetch, DoWork splits the text at its SA, FC and FT markers into the SA, FC and FT properties,
 * and HasWXInfo shows whether that split succeeded. Update starts the fetch or flags a single
 * rerun, and every completed run raises WXUpdated for the fetchers subscribed to it.
 */
using System;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System.ComponentModel;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public class EtopsAirportWXFetcherItem : IDisposable
    {
        private readonly BackgroundWorker m_BackgroundWorker;
        private readonly ASLog m_Log;
        private bool m_ShouldRunBackgroundWorkerProcessAgain;
        private readonly object m_BackgroundWorkerLock = new object();
        public EtopsAirportWXFetcherItem(IAirport airport, IUser user)
        {
            m_Log = ASLogManager.Instance.GetLogger(typeof(EtopsAirportWXFetcherItem));
            Airport = airport;
            User = user;
            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.DoWork += m_BackgroundWorker_DoWork;
            m_BackgroundWorker.RunWorkerCompleted += m_BackgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Raised even after a failed fetch or parse, so listeners check HasWXInfo rather than
        /// assume SA, FC and FT are new.
        /// </summary>
        private void m_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnWXUpdated(null);
            lock (m_BackgroundWorkerLock)
            {
                if (m_ShouldRunBackgroundWorkerProcessAgain)
                {
                    m_ShouldRunBackgroundWorkerProcessAgain = false;
                    m_BackgroundWorker.RunWorkerAsync();
                }
            }
        }

        public event EventHandler WXUpdated;
        protected virtual void OnWXUpdated(EventArgs e)
        {
            var handler = this.WXUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Set only by a full parse in DoWork, so they can still hold values from an earlier fetch
        /// whenever HasWXInfo is false.
        /// </summary>
        public string SA { get; private set; }
        public string FC { get; private set; }
        public string FT { get; private set; }
        public bool HasWXInfo { get; private set; }
        /// <summary>
        /// LastUpdated is set right after the fetch and before parsing, so text that fails to parse
        /// still counts as fresh and is not fetched again until the interval passes. A fetch that
        /// throws leaves WXText and LastUpdated unchanged, and the catch sets HasWXInfo false.
        /// </summary>
        private void m_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.WXText = GetWXText();
                this.LastUpdated = DateTime.UtcNow;

                // A null WXText throws here, and the catch sets HasWXInfo false.
                if (this.WXText.StartsWith("(No WX info found)"))
                {
                    this.HasWXInfo = false;
                    return;
                }

                // The text must hold "\nSA", "\nFC" and "\nFT" in that order. For "X\nSA obs\nFC
                // fc\nFT ft", SA starts at 4 with length 8 - 3 = 5, giving " obs\n", which becomes
                // "obs". A missing marker leaves SA, FC and FT at their previous values and
                // HasWXInfo false.
                if (WXText.IndexOf("\nSA") < 0 || WXText.IndexOf("\nFC") < 0 || WXText.IndexOf("\nFT") < 0)
                {
                    this.HasWXInfo = false;
                    return;
                }
                // If all markers are present but FC comes before SA, the length goes negative and
                // Substring throws, which the catch turns into HasWXInfo false: SA at 10 and FC at
                // 1 give 1 - 12 = -11.
                var sa = WXText.Substring(WXText.IndexOf("\nSA") + 3, WXText.IndexOf("\nFC") - (WXText.IndexOf("\nSA") + 2)).Replace("\n", "").Trim();
                var fc = WXText.Substring(WXText.IndexOf("\nFC") + 3, WXText.IndexOf("\nFT") - (WXText.IndexOf("\nFC") + 2)).Replace("\n", "").Trim();
                // FT takes everything after its marker; as with SA and FC, every newline is
                // removed, so the lines inside a part are joined with no separator.
                var ft = WXText.Substring(WXText.IndexOf("\nFT") + 3).Replace("\n", "").Trim();
                this.SA = sa;
                this.FC = fc;
                this.FT = ft;
                this.HasWXInfo = true;
            }
            catch (Exception exc)
            {
                this.HasWXInfo = false;
                m_Log.DebugFormat("Exception occurred in BackgroundWorker DoWork Method: {0}", exc);
            }
        }

        /// <summary>
        /// Calls made during a running fetch only set one flag, so they cause a single extra fetch
        /// once the current one completes.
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

        public bool IsWXFetcherBusy
        {
            get
            {
                return m_BackgroundWorker.IsBusy;
            }
        }

        /// <summary>
        /// The using block disposes the service as soon as its single call returns, even when the
        /// call throws.
        /// </summary>
        private string GetWXText()
        {
            string returnStr = string.Empty;
            using (IWXDataService wxDataService = WebServiceFactoryFacade.GetWXDataService())
            {
                returnStr = wxDataService.GetWXForAptICAO(this.User, this.Airport.Identifier);
            }
            return returnStr;
        }

        public IAirport Airport { get; set; }
        public IUser User { get; set; }

        public string WXText { get; set; }
        public DateTime LastUpdated { get; private set; }

        #region IDisposable Support

        /// <summary>
        /// Disposes the worker only; WXUpdated subscribers stay attached.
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
