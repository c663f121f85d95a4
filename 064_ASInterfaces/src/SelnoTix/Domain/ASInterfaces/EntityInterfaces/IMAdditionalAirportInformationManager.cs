using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMAdditionalAirportInformationManager
    {
        Dictionary<string, IEnumerable<IEAdditionalAirportInfo>> GetAdditionalAirportInfo(AdditionalAirportInformationType type);
        IEAdditionalAirportInfo GetAdditionalAirportInfoByAirportICAOCode(string airportICAOCode, string typeOfAircraft, string tailNumber, AdditionalAirportInformationType type);
        void Recalculate(IEFlightSpecification iFlightSpec);
    }
}
