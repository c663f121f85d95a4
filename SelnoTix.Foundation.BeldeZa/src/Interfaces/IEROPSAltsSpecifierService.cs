/*
 * Declares a disposable wrapper around the generated WebServiceEROPSAltsSpecifierSoapClient for
 * named areas of airports. It can read, rename, insert and delete areas, set their airport lists,
 * check airport codes and load NOTAMs. Most operations come in pairs: a blocking call that returns
 * a DataSet, string or int, and an Async variant that returns void, so the Async variant cannot
 * return a result. An area's airports travel as one delimited string of ICAO codes.
 */
using SelnoTix.Foundation.BeldeZa.EROPSAltsSpecifierServiceReference;
using ASInterfaces.UserInterfaces;
using System;
using System.Data;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IEROPSAltsSpecifierService : IDisposable
    {
        WebServiceEROPSAltsSpecifierSoapClient Client { get; }
        string TestConnect(string inputOutput);
        DataSet GetEROPSAreaNamesFromDB(bool includeCommonAreaNames, IUser user);
        void GetEROPSAreaNamesFromDBAsync(bool includeCommonAreaNames, IUser user);
        string GetEROPSAreaAptICAOsFromDB(string areaName, IUser user);
        void GetEROPSAreaAptICAOsFromDBAsync(string areaName, IUser user);
        DataSet LoadAreaAptsCodesAndNames(string areaAirportICAOsDelimited, bool formSpecifyAirports, IUser user);
        void LoadAreaAptsCodesAndNamesAsync(string areaAirportICAOsDelimited, bool formSpecifyAirports, IUser user);
        void UpdateAreaNameInDB(string oldAreaName, string newAreaName, IUser user);
        void UpdateAreaNameInDBAsync(string oldAreaName, string newAreaName, IUser user);
        int DeleteAreaNameInDB(string areaName, IUser user);
        void DeleteAreaNameInDBAsync(string areaName, IUser user);
        int InsertAreaNameInDB(string newAreaName, IUser user);
        void InsertAreaNameInDBAsync(string newAreaName, IUser user);
        int UpdateAreaNameAptsInDB(string areaName, string airportICAOsDelimited, IUser user);
        void UpdateAreaNameAptsInDBAsync(string areaName, string airportICAOsDelimited, IUser user);
        /// <summary>
        /// Exists only in the void Async form, with no blocking counterpart.
        /// </summary>
        void AptCodeValidationAndLookupAsync(string airportICAOorIATA, IUser user);
        string LoadNOTAMsForAptICAO(string airportICAO, IUser user);
        void LoadNOTAMsForAllAptICAOsInAnAreaAsync(DataSet areaAirportICAOs, IUser user);
    }
}
