/*
 * Loads extra per-airport data from a semicolon-separated aptdata.csv with a header row, in a
 * given directory, and keeps it in a list guarded by a lock. The constructor checks the file,
 * hooks a file-change reload strategy and loads at once. A file change reloads the list and then
 * raises DataChanged. Each record's first column is resolved through the user's AirportManager
 * into one or more airports, and each matched airport gets its own info object filled from the
 * same row. Readers receive a new list, while the info objects themselves are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload;
using SelnoTix.Domain.DataReloadStrategies;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.NavigationDatabase.Interfaces;
using ASInterfaces.UserInterfaces;
using LumenWorks.Framework.IO.Csv;

using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using ASInterfaces.ManagerInterfaces;

namespace SelnoTix.Domain.Airport
{
    using ASLocation.Location;
    using ASLocation.Location.Derived_Location_types;
    using Utility.ASGenericConverters;

    public class MAdditionalAirportInfoCSVAdapter : IMAdditionalAirportInfoCSVAdapter, IMUserDataAdapter
    {
        private static readonly ASLog s_log = ASLogManager.Instance.GetLogger(typeof(MAdditionalAirportInfoCSVAdapter));

        /// <summary>
        /// Full path of the CSV file, used by the reload strategy and reopened on every load.
        /// </summary>
        ASFileName CsvPath;
        private IUser User { get; }
        private readonly string m_Filename = "aptdata.csv";

        /// <summary>
        /// Guards additionalAirportInfo. GetAdditionalAirportInformation calls ReloadData while
        /// already holding this lock, which works because C# locks are re-entrant on the same
        /// thread.
        /// </summary>
        private readonly object dataLock = new object();
        /// <summary>
        /// Null until a load succeeds. A failed reload throws before the assignment, so the
        /// previous list stays in place.
        /// </summary>
        private List<IEAdditionalAirportInfo> additionalAirportInfo;

        #region Constructors

        /// <summary>
        /// User must be assigned before ReloadData, because loading resolves airports through
        /// AirportManager for that user. Both file checks throw AirportAdapterException before any
        /// reload strategy is created.
        /// </summary>
        public MAdditionalAirportInfoCSVAdapter(string Directory, IUser user)
        {
            CsvPath = new ASFileName(Path.Combine(Directory, m_Filename));
            User = user;

            if (!CsvPath.IsWellFormed)
            {
                throw new AirportAdapterException(new FormatException(string.Format("Filename {0} not wellformed", CsvPath.Name)));
            }

            if (!CsvPath.Exists)
            {
                throw new AirportAdapterException(new FileNotFoundException(string.Format("{0} not found, directory path was: {1}", CsvPath.FileName, CsvPath.Name)));
            }

          
            ReloadStrategy = new MFileChangedDataReloadStrategy(CsvPath);
            ReloadStrategy.DataChanged += ReloadStrategy_DataChanged;

            ReloadData();
        }
        #endregion

        /// <summary>
        /// Builds an MNAVLocation stamped with the local current time for the given account, with
        /// null as the third argument.
        /// </summary>
        private ILocation CreateDefaultAirportLocation(IAccount userCurrentAccount)
        {
            return new MNAVLocation(DateTime.Now, userCurrentAccount, null);
        }

        #region API

        public IEnumerable<IEAdditionalAirportInfo> GetAllData()
        {
            return GetAdditionalAirportInformation();
        }

        public IEAdditionalAirportInfo GetData(string identifier)
        {
            throw new NotImplementedException();
        }

        public void Clean()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads on demand if no list is cached yet. It returns a new List, so callers may change
        /// the list freely, but the info objects in it are the cached ones.
        /// </summary>
        public List<IEAdditionalAirportInfo> GetAdditionalAirportInformation()
        {
            lock (dataLock)
            {
                if (additionalAirportInfo == null)
                {
                    ReloadData();
                }
                return new List<IEAdditionalAirportInfo>(additionalAirportInfo);
            }
        }

        #endregion

        #region Data-Load

        /// <summary>
        /// Swaps in a whole new list under the lock, so readers see either the old list or the new
        /// one, never a partly built one.
        /// </summary>
        private void ReloadData()
        {
            lock (dataLock)
            {
                additionalAirportInfo = LoadAllAdditionalAirportInformation();
            }
        }

        private List<IEAdditionalAirportInfo> LoadAllAdditionalAirportInformation()
        {
            List<IEAdditionalAirportInfo> additionalAirportInformation = new List<IEAdditionalAirportInfo>();
            // The reader treats the first row as headers and uses ';' as the delimiter. The file
            // is opened read-only and other openers may only read it while it is open.
            using (CachedCsvReader csvReader = new CachedCsvReader(
                    new StreamReader(new FileStream(CsvPath.Name, FileMode.Open, FileAccess.Read, FileShare.Read)),
                    true, ';'))
            {
                try
                {
                    while (csvReader.ReadNextRecord())
                    {
                        // The header column count is checked on every record. A header with fewer
                        // than 10 columns fails at the first data row, but a file with only a
                        // header row loads as an empty list.
                        int count = csvReader.GetFieldHeaders().Count();
                        if (count < 10)
                        {
                            var error = string.Format("'{0}' -  Missing columns - Readed '{1}' - Expected '{2}'", m_Filename, count, 10);  
                            throw new Exception(error);
                        }

                        // Don't defer the evaluation of Airports because we use the reader inside the call synchronously and lazy evaulation would break at some point
                        List<IAirport> airports = GenericCSVConverters.GetAirportList(csvReader[0], AirportManager.GetInstance(DateTime.UtcNow, User), true);

                        // One identifier can resolve to several airports. Each one gets a separate
                        // info object, and LoadInfo reads the same row again for each.
                        if (airports.Count > 0)
                        {
                            foreach (var airport in airports)
                            {
                                var info = new EAdditionalAirportInfo();

                                LoadInfo(csvReader, info);

                                info.Airport = airport;
                                
                                additionalAirportInformation.Add(info);
                            }

                        }
                        else if (!string.IsNullOrWhiteSpace(csvReader[0]))
                        {
                            s_log.WarningFormat("Unable to parse additional airport information with ICAO identifier = {0}", csvReader[0]);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Every failure, including the column-count check and LoadInfo's own wrapper
                    // exception, is wrapped again here, so nothing from this loop escapes
                    // unwrapped.
                    throw new AirportAdapterException("Error during additional airport information load", e);
                }
            }

            return additionalAirportInformation;
        }       

        /// <summary>
        /// Looks up a single airport by the upper-cased first column; blank identifiers leave
        /// Airport unchanged.
        /// </summary>
        void LoadAirportField(CachedCsvReader reader, EAdditionalAirportInfo additionalAirportInfo)
        {
            string icao = reader[0];

            if (!string.IsNullOrWhiteSpace(icao))
            {
                AirportManager airportManager = AirportManager.GetInstance(DateTime.UtcNow, User);
                additionalAirportInfo.Airport = airportManager.GetAirportByICAO(icao.ToUpperInvariant());
            }
        }

        /// <summary>
        /// Columns 0 to 3 and 6 to 9 are read, and columns 4 and 5 are not. Comment is assigned
        /// before the identifier check, so even a row with an empty identifier sets it. Blank
        /// fields leave their property untouched.
        /// </summary>
        void LoadInfo(CachedCsvReader reader, EAdditionalAirportInfo additionalAirportInfo)
        {
            string airportIdentifier = reader[0];
            string sidDistance = reader[1];
            string starDistance = reader[2];
            string airportCategory = reader[3];
            string shouldUseSIDSTARInATC = reader[6];
            string comment = reader[7];
            additionalAirportInfo.Comment = comment;
            string typeOfAircraft = reader[8];
            string tailNumbers = reader[9];
            
            try
            {
                if (string.IsNullOrEmpty(airportIdentifier))
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(sidDistance))
                {
                   additionalAirportInfo.SIDDistance = sidDistance;
                }

                if (!string.IsNullOrWhiteSpace(starDistance))
                {
                   additionalAirportInfo.STARDistance = starDistance;
                }

                if (!string.IsNullOrWhiteSpace(airportCategory))
                {
                    additionalAirportInfo.AirportCategory = airportCategory;
                }

                if (!string.IsNullOrWhiteSpace(shouldUseSIDSTARInATC))
                {
                    bool use;
                    // bool.TryParse accepts "true" and "false" in any letter case. As a fallback,
                    // only "y" in either case, with surrounding spaces, gives true. Any other
                    // text, such as "yes" or "n", leaves the property unchanged.
                    if (bool.TryParse(shouldUseSIDSTARInATC, out use))
                    {
                        additionalAirportInfo.ShouldUseSIDSTARInATC = use;
                    }
                    else
                    {
                        if (shouldUseSIDSTARInATC.Trim().ToLowerInvariant() == "y")
                        {
                            additionalAirportInfo.ShouldUseSIDSTARInATC = true;
                        }
                    }
                }

                // The split drops empty entries, so "A320  B738" gives two entries and a field of
                // only spaces gives an empty array.
                if (!string.IsNullOrEmpty(typeOfAircraft))
                {
                    additionalAirportInfo.TypeOfAircrafts = typeOfAircraft.Split(new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                }

                if (!string.IsNullOrEmpty(tailNumbers))
                {
                    additionalAirportInfo.TailNumbers = tailNumbers.Split(new[] {' '},StringSplitOptions.RemoveEmptyEntries);
                }
            }
            catch (FormatException e)
            {
                // Wraps only FormatException; the caller's catch then wraps this exception once
                // more.
                throw new AirportAdapterException("Unable to parse airport additional information values", e);
            }
        }
        #endregion

        #region IDataAdapter Members

        public event EventHandler DataChanged;

        protected virtual void OnDataChanged(System.EventArgs e)
        {
            if (DataChanged != null) DataChanged(this, e);
        }

        /// <summary>
        /// DataChanged is raised only after a successful reload. If ReloadData throws, subscribers
        /// are not notified.
        /// </summary>
        private void ReloadStrategy_DataChanged(object sender, EventArgs e)
        {
            ReloadData();
            OnDataChanged(new EventArgs());
        }

        /// <summary>
        /// Only the strategy created in the constructor has the reload handler attached; assigning
        /// a new strategy here does not attach it.
        /// </summary>
        public IMDataReloadStrategy ReloadStrategy { get; set; }

        #endregion


        void IMUserDataAdapter.Clean()
        {
            throw new NotImplementedException();
        }
    }
}
