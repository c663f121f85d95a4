/*
 * Returns weather text for one airport ICAO code for a user, and loads weather for the airports
 * held in a DataSet. It also exposes the generated SOAP client and a connection test.
 */
using System;
using System.Data;
using SelnoTix.Foundation.BeldeZa.WXDataServiceReference;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IWXDataService : IDisposable {
        WebServiceEROPSAltsSpecifierSoapClient Client { get; }
        string TestConnect(string inputOutput);
        string GetWXForAptICAO(IUser user, string airportICAOCod);
        void LoadWXForAllAptICAOsInAnAreaAsync(DataSet areaAirportICAOs, IUser user);
    }
}
