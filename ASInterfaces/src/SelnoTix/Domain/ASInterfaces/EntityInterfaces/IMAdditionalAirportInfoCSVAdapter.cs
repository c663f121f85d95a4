/*
 * Offers additional airport information in three shapes: every entry as a sequence, one entry by
 * identifier, or all entries as a list.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMAdditionalAirportInfoCSVAdapter
    {
        IEnumerable<IEAdditionalAirportInfo> GetAllData();
        IEAdditionalAirportInfo GetData(string identifier);
        List<IEAdditionalAirportInfo> GetAdditionalAirportInformation();
    }
}
