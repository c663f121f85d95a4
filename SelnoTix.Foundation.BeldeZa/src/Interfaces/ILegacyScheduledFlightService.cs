/*
 * Declares a disposable service for legacy scheduled flights keyed by PPS name. It retrieves
 * flight info, lists and uploads flights, and sets an AutoMan value on one entry by int id.
 * UploadFlights has a blocking form that returns clsResponse and a Task form that returns
 * UploadFlightsResponse.
 */
using SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference;
using System;
using System.Threading.Tasks;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface ILegacyScheduledFlightService : IDisposable
    {
        ArrayOfClsFlightInfoPPS RetrieveLegacyScheduledFlights(string ppsName);
        ArrayOfClsUploadFlight GetUploadedFlights(string ppsName);
        string SetAutoMan(int Id, string AutoMan);
        Task<UploadFlightsResponse> UploadFlightsAsync(string ppsName, ArrayOfClsUploadFlight flights);
        clsResponse UploadFlights(string ppsName, ArrayOfClsUploadFlight flights);
    }
}
