/*
 * Declares one call that returns additional airport information as a list of
 * IEAdditionalAirportInfo.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMAdditionalAirportFrequencyInfoCSVAdapter
    {
        List<IEAdditionalAirportInfo> GetAdditionalAirportInformation();
    }
}
