/*
 * Unlike parameterless factories, this one binds each service to a user name and password.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayAnalysisAeroDataServiceFactory {
        IRunwayAnalysisAeroDataService GetRunwayAnalysisAeroDataService(string userName, string passWord);
    }
}
