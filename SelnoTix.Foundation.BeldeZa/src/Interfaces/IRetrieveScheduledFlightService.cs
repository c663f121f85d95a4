/*
 * Fetches a user's scheduled flights between two date-times as a ScheduledFlightCollection;
 * instances are disposable.
 */
using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa.RetrieveScheduledFlightServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRetrieveScheduledFlightService : IDisposable {
        ScheduledFlightCollection GetScheduledFlights(IUser user, DateTime fromDatetime, DateTime toDateTime);
    }
}
