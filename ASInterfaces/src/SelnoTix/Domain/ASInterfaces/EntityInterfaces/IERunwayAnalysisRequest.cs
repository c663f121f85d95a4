namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// A runway analysis request handed to IMRWAnalysisManager.GenerateRunwayAnalysis (the runway
    /// analysis domain's ERunwayAnalysisRequest).
    /// </summary>
    public interface IERunwayAnalysisRequest
    {
    }
}
