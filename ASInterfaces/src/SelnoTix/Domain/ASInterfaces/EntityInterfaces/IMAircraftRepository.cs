/*
 * Finds aircraft by name or by tail number, lists all of them, and offers a separate Clean call.
 */
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IMAircraftRepository
    {
        IEAircraft GetAircraft(string aircraftName);
        IEAircraft GetAircraftByTailNumber(string tailNumber);
        IEnumerable<IEAircraft> GetAllAircrafts();
        void Clean();
    }
}
