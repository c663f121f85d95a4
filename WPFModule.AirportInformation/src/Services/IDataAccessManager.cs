/*
 * IDataAccessManager is what the view model calls: it loads the airport list into AllAirports,
 * looks up one airport, saves it and renders its PDFs. Problems are reported through feedback
 * lists. IDataObjectManager converts between the provider's objects and the module's editable
 * ones.
 */
using System;
using System.Collections.Generic;

namespace WPFModule.AirportInformation.Services
{
    internal interface IDataAccessManager
    {
        Dictionary<string, AirportInformationData> AllAirports { get; set; }
        /// <summary>
        /// Returns nothing, so the list it loads reaches callers through AllAirports, and errors
        /// through feedback.
        /// </summary>
        void GetAirportList(DateTime datetime, out List<string> feedback);
        AirportInformationData GetAirportInformation(string icao);
        string GetAirportInformationPDF(IAirportInformationData airportInformation, out List<string> feedback);
        string GetAcuKwikAsPDF(IAirportInformationData airportInformation, out List<string> feedback);
        /// <summary>
        /// The view model treats any feedback as failure; otherwise it goes on with a clone of the
        /// returned object.
        /// </summary>
        AirportInformationData SaveAirportInformation(IAirportInformationData airportInformation, out List<string> feedback);
        IContact CreateContact();
    }

    /// <summary>
    /// Converts between the provider's airport data and the module's editable objects.
    /// </summary>
    internal interface IDataObjectManager
    {
        IAirportInformationData ConvertToAirportInformationData(IAirportInformationData providerData);
        IAirportInformationData ConvertToProviderData(IAirportInformationData airportInformation);
        IContact CreateContact();
    }
}
