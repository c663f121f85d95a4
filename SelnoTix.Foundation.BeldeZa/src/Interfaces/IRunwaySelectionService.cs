/*
 * Returns a single chosen runway for take-off or landing. It takes the same inputs as runway
 * retrieval plus the scheduled departure or arrival time, and exposes the WCF client channel.
 */
using System;
using System.ServiceModel;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwaySelectionService {
        IRunwayInformation GetSelectedRunwayForTakeOff(IUser user, string aircraftIcaoIdentifier, string tailNumber, string airportIcaoIdentifier, DateTime scheduledTimeOfDeparture, Guid gufi);
        IRunwayInformation GetSelectedRunwayForLanding(IUser user, string aircraftIcaoIdentifier, string tailNumber, string airportIcaoIdentifier, DateTime scheduledTimeOfArrival, Guid gufi);
        IClientChannel InnerChannel { get; }
    }
}
