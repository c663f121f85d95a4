/*
 * Declares one call that returns additional airport information as a list, the same shape the CSV
 * adapters offer.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMAdditionalAirportInfoXmlAdapter
    {
        List<IEAdditionalAirportInfo> GetAdditionalAirportInformation();
    }
}
