/*
 * Mirrors the data access manager's two lookups with identical signatures: all aircraft, or one by
 * name.
 */
using System.Collections.Generic;

namespace AircraftConfiguration.DataAccess
{
    internal interface IDataProvider
    {
        List<IAircraftInfoData> GetAircraftInfoData(out string feedback, bool reload);
        IAircraftInfoData GetAircraftInfoDataByName(string aircraftName, out string feedback, bool reload);
    }
}
