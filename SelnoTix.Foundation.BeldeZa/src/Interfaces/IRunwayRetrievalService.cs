/*
 * Lists the runways at an airport for take-off or landing, given user, aircraft type, tail number
 * and flight gufi. It also exposes the WCF client channel behind those calls.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayRetrievalService {
        IEnumerable<IRunwayInformation> RetrieveRunwaysForTakeOff(IUser user, string aircraftIcaoIdentifier, string tailNumber, string airportIcaoIdentifier, System.Guid gufi);
        IEnumerable<IRunwayInformation> RetrieveRunwaysForLanding(IUser user, string aircraftIcaoIdentifier, string tailNumber, string airportIcaoIdentifier, System.Guid gufi);
        IClientChannel InnerChannel { get; }
    }
}
