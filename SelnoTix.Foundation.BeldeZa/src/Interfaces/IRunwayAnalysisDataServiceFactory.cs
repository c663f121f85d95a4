namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayAnalysisDataServiceFactory {
        /// <summary>
        /// Supplies runway analysis data clients.
        /// </summary>
        IRunwayAnalysisDataService GetRunwayAnalysisDataService();
    }
}
