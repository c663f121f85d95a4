/*
 * Keeps an in-memory map from four-letter airport identifier to METAR, TAF and LTA text, and
 * refreshes it in the background. The singleton's constructor starts a background thread that
 * calls UpdateAirportWXList every few minutes, and it also starts one load at once. Each load runs
 * on a BackgroundWorker. DoWork fetches the three text feeds, parses them into a new dictionary
 * and hands over that dictionary, null or an exception as the result. The completion handler swaps
 * the result into m_AirportWXList, notifies observers on success and raises WXDataLoaded in every
 * case, while readers look entries up through GetWXForAirportICAO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Threading;
using SelnoTix.Foundation.WX_NOTAM_Fetcher;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;

using SelnoTix.Utility.ASErrorHandling;
using CErrorController;
using ASNotamData.Mediator;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.Airport
{
    public class AirportWeatherManager : ASSubject
    {
        /// <summary>
        /// Event key passed to NotifyObservers after a successful load; it is registered with the
        /// subject in InitializeAirportWeatherUpdateThread.
        /// </summary>
        public static ASEvent NewWXDataAvailable = new ASEvent("AirportWeatherManager::WeatherDataAvailable");
        /// <summary>
        /// Replaced as a whole by the completion handler rather than edited in place; it is null
        /// before the first load and after a load where a feed returned null.
        /// </summary>
        private Dictionary<string, EAirportWX> m_AirportWXList;
        private BackgroundWorker m_WXBackgroundWorker;
        #region Singleton
        private static AirportWeatherManager _instance;
        /// <summary>
        /// Creates the single instance on first call, and that construction also starts the update
        /// thread and the first load.
        /// </summary>
        public static AirportWeatherManager GetInstance()
        {
            if (_instance == null)
                _instance = new AirportWeatherManager();
            return _instance;
        }
        #endregion
        /// <summary>
        /// Taken only around the swap and notification of a successful load.
        /// </summary>
        private object AirportWXLock = new object();
        private ASLog m_logger = ASLogManager.Instance.GetLogger(typeof(AirportWeatherManager));
        private AirportWeatherManager()
        {
            InitializeAirportWeatherUpdateThread();
        }

        /// <summary>
        /// Method UpdateAirportWXList
        /// </summary>
        public void UpdateAirportWXList()
        {
            // The worker and its two handlers are created once, so repeated calls do not attach
            // the handlers again; a call made while a load is running is dropped rather than
            // queued.
            if (m_WXBackgroundWorker == null)
            {
                m_WXBackgroundWorker = new BackgroundWorker();
                m_WXBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(m_WXBackgroundWorker_DoWork);
                m_WXBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_WXBackgroundWorker_RunWorkerCompleted);
            }

            // Only one background worker task is allowed to run concurrently
            if (!m_WXBackgroundWorker.IsBusy)
                m_WXBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Method GetWXForAirportICAO
        /// </summary>
        /// <param name="airportICAOIdentifier"></param>
        /// <returns></returns>
        public EAirportWX GetWXForAirportICAO(string airportICAOIdentifier)
        {
            // Returns null for a null or empty identifier, before the first load has finished,
            // after a load where a feed returned null, or when the key is absent; keys match with
            // the dictionary's default case-sensitive string comparison.
            EAirportWX wx = null;
            if (string.IsNullOrEmpty(airportICAOIdentifier))
                return wx;
            if (m_AirportWXList == null)
                return wx;
            if (m_AirportWXList.ContainsKey(airportICAOIdentifier))
                wx = m_AirportWXList[airportICAOIdentifier];
            return wx;
        }

        public string GetNotamForAirport(IUser user, string airportICAOIdentifier)
        {
            // Wraps the single identifier in an array because the NOTAM manager takes a list of
            // airports.
            string[] airportICAOIdentifiers = new string[] { airportICAOIdentifier };
            return MNotamDataManager.Instance.GetNonFlightAirfieldNotams(user, airportICAOIdentifiers, true);
        }

        public event EventHandler WXDataLoaded;

        private void RaiseWxDataLoaded(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            EventHandler handler = WXDataLoaded;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        /// <summary>
        /// Runs on a worker thread and never lets an exception escape; instead it stores the parsed
        /// dictionary, null or a wrapped exception in e.Result for the completion handler to
        /// classify.
        /// </summary>
        private void m_WXBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Fetching all METAR's
                string airportMetars = WX_NOTAM_Fetcher.GetAllMetars();
                // Fetching all TAF's
                string airportTafs = WX_NOTAM_Fetcher.GetAllTafs();
                // Fetching all LTA's
                string airportLtas = WX_NOTAM_Fetcher.GetAllLtas();

                // If any one of the three feeds is null, the whole load is dropped with a null
                // result, even when the other feeds arrived.
                if (airportMetars == null || airportTafs == null || airportLtas == null)
                {
                    e.Result = null;
                    return;
                }

                // A fresh dictionary is built so that readers keep seeing the previous one until
                // the completion handler swaps it in.
                Dictionary<string, EAirportWX> result = new Dictionary<string, EAirportWX>();

                #region Parsing METAR data
                EAirportWX airportWX;

                // Parsing all METAR's
                StringReader stringReader = new StringReader(airportMetars);
                string readString = stringReader.ReadLine();

                while (readString != null)
                {
                    // Each line must look like "XXXX;text": four identifier characters, a
                    // semicolon at index 4, and text from index 5, with Length > 5 ruling out
                    // lines with no text. For "ABCD;xyz" the key is "ABCD" and the METAR text is
                    // "xyz"; all other lines are skipped.
                    if (readString.Length > 5)
                    {
                        if (readString.IndexOf(";") == (4))
                        {
                            // Interning lets the identifier strings repeated across the three
                            // feeds share one instance.
                            string airportICAO = string.Intern(readString.Substring(0, 4));
                            string metarText = readString.Substring(5);
                            airportWX = new EAirportWX(airportICAO, metarText, "", "");
                            // METARs are parsed first; for a repeated key the last line is kept.
                            result[airportWX.Identifier] = airportWX;
                        }
                    }
                    readString = stringReader.ReadLine();
                }
                #endregion

                #region Parsing TAF data
                // Parsing all TAF's

                stringReader = new StringReader(airportTafs);
                readString = stringReader.ReadLine();

                while (readString != null)
                {
                    if (readString.Length > 5)
                    {
                        if (readString.IndexOf(";") == (4))
                        {
                            string airportICAO = string.Intern(readString.Substring(0, 4));
                            string tafText = readString.Substring(5);

                            // check if the TAF corresponds to an existing airport without METAR
                            if (result.ContainsKey(airportICAO))
                            {
                                // If everything is fine the result object hase to contain an EAirportWX object
                                airportWX = result[airportICAO];
                                // Sets the TAF on the entry created by a METAR or an earlier TAF
                                // line, so a repeated TAF line overwrites the previous one.
                                airportWX.TafText = tafText;
                            }
                            else
                            {
                                // Airports with a TAF but no METAR get an entry with empty METAR
                                // text.
                                airportWX = new EAirportWX(airportICAO, "", tafText, "");
                                result.Add(airportICAO, airportWX);
                            }
                        }
                    }
                    readString = stringReader.ReadLine();
                }
                #endregion

                #region Parsing LTA data


                // The LTA pass uses the same line format and merge rules as the TAF pass.
                stringReader = new StringReader(airportLtas);
                readString = stringReader.ReadLine();

                while (readString != null)
                {

                    if (readString.Length > 5)
                    {
                        if (readString.IndexOf(";") == (4))
                        {
                            string airportICAO = string.Intern(readString.Substring(0, 4));
                            string ltaText = readString.Substring(5);

                            // check if the LTA corresponds to an existing airport without METAR and TAF
                            if (result.ContainsKey(airportICAO))
                            {
                                // If everything is fine the result object hase to contain an EAirportWX object
                                airportWX = result[airportICAO];
                                airportWX.LtaText = ltaText;
                            }
                            else
                            {
                                // Airports known only from the LTA feed get an entry with empty
                                // METAR and TAF text.
                                airportWX = new EAirportWX(airportICAO, "", "", ltaText);
                                result.Add(airportICAO, airportWX);
                            }
                        }
                    }
                    readString = stringReader.ReadLine();
                }
                #endregion
                e.Result = result;
            }
            catch (Exception ex)
            {
                // The exception is wrapped and returned as the result rather than rethrown, so the
                // completion handler can log it and show a warning.
                var exportToLegacy = new ASLegacyException(ex);
                var message = ExceptionStrings.ERR_FETCHING_WX_DATA;
                e.Result = new AirportWeatherManagerException(message, exportToLegacy);
            }
        }

        private void m_WXBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                // With a null result the cast stores null, so GetWXForAirportICAO returns null for
                // every airport until the next successful load, and observers are not notified.
                m_AirportWXList = (Dictionary<string, EAirportWX>)e.Result;
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.INFORMATION,
                    Resources.INFO_WX_DATA_COULD_NOT_BE_DOWNLAODED);
            }
            else if (e.Result is Dictionary<string, EAirportWX>)
            {
                lock (AirportWXLock)
                {
                    m_AirportWXList = (Dictionary<string, EAirportWX>)e.Result;
                    NotifyObservers(NewWXDataAvailable, null);
                }
            }
            else if (e.Result.GetType() == typeof(AirportWeatherManagerException))
            {
                // After a caught error the list is reset to an empty dictionary rather than null,
                // the error is logged and the user gets a warning; observers are not notified.
                m_AirportWXList = new Dictionary<string, EAirportWX>();
                m_logger.Warning(ExceptionStrings.ERR_FETCHING_WX_DATA, (AirportWeatherManagerException)e.Result);
                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.WARNING,
                    Resources.WARN_ERROR_FETCHING_WX_DATA);
            }
            // WXDataLoaded is raised after every completion, including failures, whereas
            // NewWXDataAvailable follows only a successful load.
            RaiseWxDataLoaded(EventArgs.Empty);
        }

        /// <summary>
        /// Method InitializeAirportWeatherUpdateThread
        /// </summary>
        private void InitializeAirportWeatherUpdateThread()
        {

            Thread updateWxInfoThread = new Thread(() =>
            {
                var wxUpdateInterval = ConfigurationManager.AppSettings["WXDataUpdateInterval"];
                // Default interval of five minutes, used when the setting is missing, blank or not
                // an integer.
                int intervalInMinutes = 5;
                if (!string.IsNullOrWhiteSpace(wxUpdateInterval))
                {
                    if (!int.TryParse(wxUpdateInterval, out intervalInMinutes))
                    {
                        // The reset is needed because a failed int.TryParse sets the out value to
                        // 0.
                        intervalInMinutes = 5;
                    }
                }
                while (true)
                {
                    // Sleeps before the first update because the constructor path already starts
                    // an initial load.
                    Thread.Sleep(TimeSpan.FromMinutes(intervalInMinutes));
                    try
                    {
                        // Exceptions here are logged and the loop goes on; it has no exit.
                        UpdateAirportWXList();
                    }
                    catch (Exception e)
                    {
                        m_logger.CriticalError("Error when updating airport WX data", e);
                    }
                }
            })
            {
                // A GUID suffix gives each thread a distinct name, and IsBackground lets the
                // process end without stopping this endless loop.
                Name = "WXUpdaterThread" + Guid.NewGuid(),
                IsBackground = true
            };
            updateWxInfoThread.Start();
            // The event is registered before the initial load is started.
            RegisterEvent(NewWXDataAvailable);

            // Initializing airport weater info
            UpdateAirportWXList();
        }
    }
}
