/*
 * Reads endpoint URLs and a telemetry key from the application settings, and offers two string
 * helpers for joining a base URL and a path. Each ApiSettings method reads its setting on every
 * call and returns null when the key is absent. The helpers are meant to be combined, as
 * base.EnsureTrailingSlash() + path.TrimLeadingSlash(), so the two parts join with one slash
 * between them.
 */
using System.Configuration;

namespace SelnoTix.Settings
{
    public static class ASSettings
    {
        /// <summary>The JSON runway APIs, read from the application settings of the same names.</summary>
        public static class ApiSettings
        {
            public static string RetrieveRunwaysServiceUrl() => ConfigurationManager.AppSettings["RetrieveRunwaysServiceUrl"];
            public static string RetrieveRunwaysForLandingUrl() => ConfigurationManager.AppSettings["RetrieveRunwaysForLandingUrl"];
            public static string RetrieveRunwaysForTakeOffUrl() => ConfigurationManager.AppSettings["RetrieveRunwaysForTakeOffUrl"];
            public static string SelectRunwayServiceUrl() => ConfigurationManager.AppSettings["SelectRunwayServiceUrl"];
            public static string LandingRunwaySelectionUrl() => ConfigurationManager.AppSettings["LandingRunwaySelectionUrl"];
            public static string TakeOffRunwaySelectionUrl() => ConfigurationManager.AppSettings["TakeOffRunwaySelectionUrl"];
        }
    }
}

namespace SelnoTix.Framework.Utilities.ServiceApiHelpers
{
    using Microsoft.ApplicationInsights;
    using Microsoft.ApplicationInsights.Extensibility;

    public static class IntegrationChannelBaseHelper
    {
        /// <summary>A telemetry client on the instrumentation key of the "TelemetryServiceKey" setting.</summary>
        public static TelemetryClient AppInsightsTelemetryClient()
        {
            // A missing setting becomes an empty key rather than null.
            var config = new TelemetryConfiguration { InstrumentationKey = ConfigurationManager.AppSettings["TelemetryServiceKey"] ?? string.Empty };
            // Every call builds a new configuration and client; nothing is cached.
            return new TelemetryClient(config);
        }

        /// <summary>
        /// "api" becomes "api/", while "api/" is returned unchanged; a null url throws.
        /// </summary>
        public static string EnsureTrailingSlash(this string url) => url.EndsWith("/") ? url : url + "/";

        /// <summary>
        /// Removes every leading slash, so "//runways" becomes "runways".
        /// </summary>
        public static string TrimLeadingSlash(this string url) => url.TrimStart('/');
    }
}
