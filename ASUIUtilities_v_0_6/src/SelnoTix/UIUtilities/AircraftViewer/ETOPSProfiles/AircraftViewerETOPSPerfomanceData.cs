/*
 * Separate type used to pick ETOPS rows out of the profile's rows.
 */
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;

namespace SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles
{
    public class AircraftViewerETOPSPerfomanceData : AircraftViewerCruisePerformanceData
    {
    }
}
