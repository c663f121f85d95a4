/*
 * Holds RAIM prediction settings as plain settable properties: a test mode flag, credentials, mask
 * angle, RNP values for departure, destination, en route and alternate, interval and offset
 * timing, a report template name and the provider. There are no range or consistency checks, so
 * numbers that were never set read as zero and strings as null.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class ERaimPredictionSettings : IRaimPredictionSettings
    {
        public bool TestMode { get; set; }

        public string User
        {
            get; set;
        }

        public string Password
        {
            get; set;
        }

        public int MaskAngle
        {
            get; set;
        }

        public double RNPDep
        {
            get; set;
        }

        public double RNPDest
        {
            get; set;
        }

        public double RNPEnroute
        {
            get; set;
        }

        public double RNPAlt
        {
            get; set;
        }

        public int IntervalMinutes
        {
            get; set;
        }

        public int OffsetCount
        {
            get; set;
        }

        public int OffsetMinutes
        {
            get; set;
        }

        public string ReportTemplateName
        {
            get; set;
        }

        public RaimPredictionProvider PredictionProvider
        {
            get; set;
        }
    }
}
