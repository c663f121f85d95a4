/*
 * Uploads an array of flights for a PPS under partner credentials asynchronously, returning the
 * resulting FlightChanges; instances are disposable.
 */
using System;
using System.Threading.Tasks;
using SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IScheduledFlightService : IDisposable {
        Task<FlightChanges> UploadScheduledFlightsAsync(string partnerUsername, string partnerPassword, string ppsName, Flight[] flights);
    }
}
