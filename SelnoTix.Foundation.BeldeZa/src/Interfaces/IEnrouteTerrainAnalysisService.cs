/*
 * Declares one call that turns a CalculateEnrouteTerrainAnalysisRequest into a
 * TerrainAnalysisResponse, both generated reference types.
 */
using SelnoTix.Foundation.BeldeZa.EnrouteTerrainAnalysisServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IEnrouteTerrainAnalysisService
    {
        TerrainAnalysisResponse CalculateEnrouteTerrainAnalysis(CalculateEnrouteTerrainAnalysisRequest request);
    }
}
