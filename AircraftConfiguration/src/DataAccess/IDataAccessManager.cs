/*
 * Returns all aircraft records or one by name, taking a reload flag and giving feedback text out.
 */
using System.Collections.Generic;

namespace AircraftConfiguration.DataAccess
{
    internal interface IDataAccessManager
    {
        List<IAircraftInfoData> GetAircraftInfoData(out string feedback, bool reload);
        IAircraftInfoData GetAircraftInfoDataByName(string aircraftName, out string feedback, bool reload);
    }
}
