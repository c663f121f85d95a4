using System.Collections.Generic;
using ASInterfaces.UserInterfaces;

namespace AircraftConfiguration.DataAccess
{
    /// <summary>
    /// Thin pass-through to the injected provider. Error reporting and reload behaviour come
    /// entirely from the provider.
    /// </summary>
    internal class DataAccessManager : IDataAccessManager
    {
   #region Constructors and dependency injection.
        private IDataProvider _dataProvider;

        public DataAccessManager(IDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Gets All aircraft.
        /// </summary>
        /// <param name="feedback">indicates whether or not an error has been encountered.</param>
        /// <returns>list of aircraft info data.</returns>
        public List<IAircraftInfoData> GetAircraftInfoData(out string feedback, bool reload)
        {
            // feedback is empty on success and holds the exception message on failure. reload is
            // passed straight to the repository lookup.
            return _dataProvider.GetAircraftInfoData(out feedback, reload);
        }

        /// <summary>
        /// Gets the Aircraft with the requested name.
        /// </summary>
        /// <param name="aircraftName">aircraft name.</param>
        /// <param name="feedback">feedback.</param>
        /// <returns>the aircraft info data with the requested name.</returns>
        public IAircraftInfoData GetAircraftInfoDataByName(string aircraftName, out string feedback, bool reload)
        {
            // Returns null and sets feedback when the lookup fails, so callers should check
            // feedback before using the result.
            return _dataProvider.GetAircraftInfoDataByName(aircraftName, out feedback, reload);
        }
       #endregion
    }
}
