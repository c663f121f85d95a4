/*
 * Adds two members to the partial runway analysis manager. One lists an airport's landing ports,
 * with flags that choose whether takeoff and landing are included. The other turns an analysis
 * request into a result.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public partial interface IMRWAnalysisManager
    {
        IELandingportList GetLandingPorts(IAirport airport, bool includeTakeoff, bool includeLanding);
        IERunwayAnalysisResult GenerateRunwayAnalysis(IERunwayAnalysisRequest request);
    }
}
