/*
 * Every member is read-only. There is an int CustomerID, one bool per module, three strings for
 * coverage and codes, and two int weight limits.
 */
namespace SelnoTix.Domain.ASInterfaces.UserInterfaces
{
    /// <summary>
    /// The modules and limits that a customer code unlocks.
    /// </summary>
    public interface ILicensedModules
    {
        int CustomerID { get; }
        /// <summary>
        /// Each module flag stands alone, and nothing in this contract ties one flag to another.
        /// </summary>
        bool ACUKWIK { get; }
        bool TELREREX_SMS { get; }
        bool TELREREX { get; }
        bool PriceCalc { get; }
        bool FBO { get; }
        bool ADS { get; }
        bool NOTAM { get; }
        bool Brarafen { get; }
        bool Overflight { get; }
        bool EROPSETOPS { get; }
        bool RECALC { get; }
        bool ScheduleFlightPlanning { get; }
        bool MissionManager { get; }
        bool RaimPrediction { get; }
        bool FlightAgenda { get; }
        bool CountryBorderIntersection { get; }
        bool APGRunwayAnalysis { get; }
        bool ICAOFlightPlanning { get; }
        bool RouteOptimization { get; }
        bool WSIFusionIntegration { get; }
        bool AeroDataRunwayAnalysis { get; }
        bool AeroDataDriftdown { get; }
        bool AutoDispatch { get; }
        bool RunwayToRunway { get; }
        bool RiskAssessment { get; }
        string GeoCoverage { get; }
        string AreaCode { get; }
        string TreeLetterCode { get; }
        /// <summary>
        /// MaxWeight and MaxWeightServiceProvider are plain ints with no unit in their type.
        /// </summary>
        int MaxWeight { get; }
        int MaxWeightServiceProvider { get; }
    }
}
