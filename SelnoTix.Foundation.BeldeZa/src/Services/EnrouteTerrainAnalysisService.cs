/*
 * Passes a terrain analysis request straight to the injected SOAP client and returns its response;
 * nothing is validated, cached or closed here.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    /// <summary>
    /// Exposes methods of the EnrouteTerrainAnalysis SOAP Web Service.
    /// </summary>
    public class EnrouteTerrainAnalysisService : Interfaces.IEnrouteTerrainAnalysisService
    {
        private readonly EnrouteTerrainAnalysisServiceClient m_Client;

        public EnrouteTerrainAnalysisService(EnrouteTerrainAnalysisServiceClient client)
        {
            m_Client = client;
        }

        #region IEnrouteTerrainAnalysisService Members

        public TerrainAnalysisResponse CalculateEnrouteTerrainAnalysis(CalculateEnrouteTerrainAnalysisRequest request)
        {
            // There is no offline-mode check, so this calls the service every time and lets faults
            // propagate to the caller.
            return m_Client.CalculateEnrouteTerrainAnalysis(request);
        }

        #endregion
    }
}
