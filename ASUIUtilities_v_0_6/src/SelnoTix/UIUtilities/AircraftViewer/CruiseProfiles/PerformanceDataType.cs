/*
 * Assembly-internal switch between cruise performance data and weight limits.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles
{
    internal enum PerformanceDataType
    {
        PerformanceData,
        WeightLimits
    }
}
