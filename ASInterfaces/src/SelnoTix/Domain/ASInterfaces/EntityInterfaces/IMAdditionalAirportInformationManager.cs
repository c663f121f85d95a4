/*
 * Returns additional airport information for one AdditionalAirportInformationType as sequences
 * keyed by string. It looks up a single entry by airport ICAO code, with the aircraft type and
 * tail number also passed. Recalculate takes a flight specification and returns nothing.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMAdditionalAirportInformationManager
    {
        Dictionary<string, IEnumerable<IEAdditionalAirportInfo>> GetAdditionalAirportInfo(AdditionalAirportInformationType type);
        IEAdditionalAirportInfo GetAdditionalAirportInfoByAirportICAOCode(string airportICAOCode, string typeOfAircraft, string tailNumber, AdditionalAirportInformationType type);
        void Recalculate(IEFlightSpecification iFlightSpec);
    }
}
