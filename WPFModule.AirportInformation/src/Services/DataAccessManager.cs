/*
 * Connects the view side to a data provider. It loads every airport once into a dictionary keyed
 * by upper-case ICAO and hands out clones from it. For PDFs and saves it converts the airport
 * through the converter before calling the provider. GetAirportList must run before
 * GetAirportInformation can find anything. A successful save also replaces the cached entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFModule.AirportInformation.Services
{
    internal class DataAccessManager : IDataAccessManager
    {
        private Services.DataAccess.IDataProvider _dataProvider;
        private IDataObjectManager _dataConverter;
        /// <summary>
        /// Stays null until GetAirportList runs. After that it is replaced as a whole on each load.
        /// </summary>
        public Dictionary<string, AirportInformationData> AllAirports { get; set; }

        public DataAccessManager(Services.DataAccess.IDataProvider dataProvider, IDataObjectManager dataConverter)
        {
            _dataProvider = dataProvider;
            _dataConverter = dataConverter;            
        }

        /// <summary>
        /// The list is sorted by ICAO and filled into a new dictionary before AllAirports is
        /// swapped. Two airports whose ICAO codes differ only in case make Add throw, and then the
        /// old cache stays in place.
        /// </summary>
        public void GetAirportList(DateTime datetime, out List<string> feedback)
        {
            var allAirportsList = _dataProvider.GetAirportList(datetime, out feedback).Select(x => (AirportInformationData)_dataConverter.ConvertToAirportInformationData(x)).OrderBy(x=>x.ICAO).ToArray();
            Dictionary<string, AirportInformationData> dict = new Dictionary<string, AirportInformationData>();

            foreach (var item in allAirportsList)
            {
                dict.Add(item.ICAO.ToUpper(), item);
            }

            AllAirports = dict;
        }

        /// <summary>
        /// The lookup ignores case, so "eddf" finds the key "EDDF". It returns null when nothing
        /// has been loaded or the code is unknown. It returns a clone, so edits on the result do
        /// not reach the cache.
        /// </summary>
        public AirportInformationData GetAirportInformation(string icao)
        {
            if(AllAirports == null)            
                return null;

            var key = icao.ToUpper();

            if (!AllAirports.ContainsKey(key))            
                return null;

            return AllAirports[key].Clone();
        }
        public string GetAirportInformationPDF(IAirportInformationData airportInformation, out List<string> feedback)
        {
            var data = _dataConverter.ConvertToProviderData(airportInformation);
            // For example, ICAO "EDDF" gives "EDDF_AirportInfo.pdf".
            var fileName = $"{airportInformation.ICAO}_AirportInfo.pdf";          
            return _dataProvider.GenerateAirportInformationPDF(data,fileName, out feedback);
        }

        public string GetAcuKwikAsPDF(IAirportInformationData airportInformation, out List<string> feedback)
        {
            var data = _dataConverter.ConvertToProviderData(airportInformation);
            var fileName = $"{airportInformation.ICAO}_ACUKWIK.pdf";
            return _dataProvider.GetAcuKwikPDF(data, fileName, out feedback);
            
        }

        /// <summary>
        /// When the save fails, or nothing has been loaded yet, the input comes back unchanged,
        /// cast to AirportInformationData. On success the provider data is converted again and
        /// written into the cache under its upper-case ICAO.
        /// </summary>
        public AirportInformationData SaveAirportInformation(IAirportInformationData airportInformation, out List<string> feedback)
        {
            var data = _dataConverter.ConvertToProviderData(airportInformation);
            
            if(_dataProvider.SaveAirportInformation(data, out feedback))
            {               
                airportInformation = _dataConverter.ConvertToAirportInformationData(data);
                if (AllAirports != null)
                {
                    // The new cache entry is returned as a clone, so later edits to it
                    // stay out of the cache.
                    AllAirports[data.ICAO.ToUpper()] = (AirportInformationData)airportInformation;
                    return AllAirports[data.ICAO.ToUpper()].Clone();
                }
            }
            return (AirportInformationData)airportInformation;
        }

        /// <summary>
        /// Creation is handed to the converter, so it decides which IContact type is used.
        /// </summary>
        public IContact CreateContact()
        {
            return _dataConverter.CreateContact();
        }
    }
}
