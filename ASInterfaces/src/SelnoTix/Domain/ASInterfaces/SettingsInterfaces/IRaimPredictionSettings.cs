/*
 * Holds prediction settings: a test mode, credentials and a mask angle. It adds four RNP values
 * for departure, destination, en route and alternate, an interval and offset timing in minutes, an
 * offset count, a report template name and the provider.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IRaimPredictionSettings
    {
        bool TestMode { get; set; }
        string User { get; set; }
        string Password { get; set; }
        int MaskAngle { get; set; }
        double RNPDep { get; set; }
        double RNPDest { get; set; }
        double RNPEnroute { get; set; }
        double RNPAlt { get; set; }
        int IntervalMinutes { get; set; }
        int OffsetCount { get; set; }
        int OffsetMinutes { get; set; }
        string ReportTemplateName { get; set; }
        RaimPredictionProvider PredictionProvider { get; set; }
    }
}
