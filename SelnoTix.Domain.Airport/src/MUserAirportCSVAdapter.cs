/*
 * Serves user-defined airports read once from userapt.csv in a given directory, and answers ICAO,
 * IATA, name and all-airport queries from the raw records. Each query filters the raw list and
 * builds new EUserAirport objects with a single runway for the matches, so results never share
 * instances and changes to them are not kept. A missing file or a failed load makes the
 * constructor throw. A file change only forwards DataChanged and does not reload the list. Clean
 * detaches from the reload strategy, cleans it, and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload;
using SelnoTix.Domain.DataReloadStrategies;
using SelnoTix.Foundation.Legacy.UserAirports;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using CErrorController;

namespace SelnoTix.Domain.Airport
{    
    public class MUserAirportCSVAdapter : IMAirportDataAdapter, IMGenericAdapter<string, IAirport>, IMUserDataAdapter
    {
        /// <summary>
        /// Raw records as loaded at construction. Only Clean changes the list, and only by clearing
        /// it.
        /// </summary>
        readonly List<UserCsvAirport> _userAirportList;

        readonly string m_Filename = "userapt.csv";

        public MUserAirportCSVAdapter(string csvPath)
        {
            var filename = new ASFileName(Path.Combine(csvPath, m_Filename));

            if (filename.Exists)
            {
                ReloadStrategy = new MFileChangedDataReloadStrategy(filename);
                ReloadStrategy.DataChanged += ReloadStrategy_DataChanged;

                try
                {
                    UserAirportLoader loader = new UserAirportLoader();
                    // Any load failure is wrapped in ASLegacyException and then reported as
                    // invalid user data.
                    _userAirportList = loader.LoadCsvUserAirports(filename.Name);
                }
                catch (Exception ex)
                {
                    var asEx = new ASLegacyException(ex);

                    throw new AirportInvalidUserDataException(Resources.ERR_USER_AIRPORT_FILE_INVALID, asEx);
                }
            }
            else
            {
                // A missing file is reported at Warning severity, and no reload strategy is
                // created for it.
                throw new AirportUserAirportFileNotFoundException(string.Format(Resources.ERR_USER_AIRPORT_FILE_NOT_FOUND, filename.Name), null, SeverityLevel.Warning);
            }
        }

        /// <summary>
        /// Gets host-Airport for given ICAO-Code
        /// </summary>
        /// <param name="icao">ICAO (uppercase) Airoirt code</param>
        /// <returns>Airport or null</returns>
        public IAirport GetAirportByICAO(string icao)
        {
            // Uses exact, case-sensitive equality. Every match is converted, but only the first in
            // file order is returned.
            var currentAirport = _userAirportList.Where(userAirport => userAirport.ID.Equals(icao)).ToList();
            if (!currentAirport.Any())
            {
                return null;
            }

            return LoadUserAirport(currentAirport).First();
        }

        /// <summary>
        /// Gets airport by exact name.
        /// </summary>
        /// <param name="name">The name.</param>
        public IAirport GetAirportByExactName(string name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the first airport with the given IATA code
        /// </summary>
        /// <param name="iata">IATACode code</param>
        /// <returns>Airport or null</returns>
        public IAirport GetAirportByIATA(string iata)
        {
            // Like the ICAO lookup, this is an exact, case-sensitive match, returning the first
            // record in file order when several share the code.
            var matchingAirports = _userAirportList.Where(userAirport => userAirport.Iata.Equals(iata)).ToList();
            if (!matchingAirports.Any())
            {
                return null;
            }

            return LoadUserAirport(matchingAirports).First();
        }        

        /// <summary>
        /// Gets the airports by name.
        /// </summary>
        /// <param name="name">The name.</param>
        public List<IAirport> GetAirportByNameSearch(string name)
        {
            // string.Contains is an ordinal, case-sensitive substring test, so an empty name
            // matches every airport and a null name throws ArgumentNullException.
            var airports = (from userAirport in _userAirportList where userAirport.Name.Contains(name) select userAirport);
            return LoadUserAirport(airports).ToList().Select(airport => (IAirport) airport).ToList();
        }

        public ICollection<IAirport> GetAllAirports()
        {
            var airports = (from userAirport in _userAirportList select userAirport);
            // Builds new airport objects on every call.
            return LoadUserAirport(airports).ToList().Select(airport => (IAirport)airport).ToList();
        }

        public IEnumerable<IAirport> GetAllData()
        {
            return GetAllAirports();
        }

        public IAirport GetData(string identifier)
        {
            return GetAirportByICAO(identifier);
        }

        /// <summary>
        /// Each record becomes an EUserAirport with IFR false, longest-runway text "0", Civil type,
        /// not an airport of entry, and the record's elevation and IATA code. Only ASException is
        /// turned into invalid user data; other exceptions pass through unchanged.
        /// </summary>
        private ICollection<EUserAirport> LoadUserAirport(IEnumerable<UserCsvAirport> oldAirports)
        {
            try
            {
                var airports = new List<EUserAirport>();
                foreach (var airport in oldAirports)
                {
                    double lat = 0.0;
                    double lon = 0.0;
                    // A coordinate that does not parse becomes 0, which places the airport at 0/0
                    // without an error.
                    // A comma is read as the decimal separator, as the map's reader of this file does.
                    double.TryParse(airport.Lat.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out lat);
                    double.TryParse(airport.Lon.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out lon);
                    
                    var nPoint = new EPoint(-1, lat, lon, airport.Fir, airport.Fir, airport.ID, "", airport.Var.ToString(), "", airport.Name);
                    var nAirport = new EUserAirport(nPoint, false, "0", AirportTypeEnum.Civil, airport.Elev, false, airport.Iata);
                    int rwyL = 0;
                    // A runway length that is not a whole number becomes 0. For example, "8500"
                    // gives 8500, but "8500.5" or "" gives 0.
                    int.TryParse(airport.RwyL, out rwyL);
                    // The single runway is placed at the airport's own coordinates and named "RW".
                    var nRunway = new ERunway(new EPoint(-1, lat, lon, airport.Fir, airport.Fir, "RW", "", airport.Var.ToString(), "", "RW"), nAirport, 0, rwyL);
                    nAirport.AddRunway(nRunway);

                    airports.Add(nAirport);
                }

                return airports;

            }
            catch (ASException ex)
            {
                throw new AirportInvalidUserDataException(Resources.ERR_USER_AIRPORT_FILE_INVALID, ex);
            }
        }

        #region IAirportDataHarness Members

        public event EventHandler DataChanged;

        protected virtual void OnDataChanged(EventArgs e)
        {
            if (DataChanged != null) DataChanged(this, e);
        }

        /// <summary>
        /// Subscribers are only notified; the cached list keeps the data read at construction.
        /// </summary>
        private void ReloadStrategy_DataChanged(object sender, EventArgs e)
        {
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// After Clean, the lookups return null and the list queries return empty collections.
        /// </summary>
        public void Clean()
        {
            if (ReloadStrategy != null)
            {
                ReloadStrategy.DataChanged -= ReloadStrategy_DataChanged;
                // When we clean our adapter we probably also want to stop monitoring the file changes.
                ReloadStrategy.Clean();
            }

            if (_userAirportList != null)
            {
                _userAirportList.Clear();
            }
        }

        /// <summary>
        /// Gets or sets the reload strategy.
        /// </summary>
        public IMDataReloadStrategy ReloadStrategy { get; set; }

        #endregion
    }
}
