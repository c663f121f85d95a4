/*
 * Factory contract that builds the enroute terrain analysis service for a given IUser.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IEnrouteTerrainAnalysisServiceFactory
    {
        IEnrouteTerrainAnalysisService GetEnrouteTerrainAnalysisService(IUser user);
    }
}
