/*
 * Builds log directory paths from the LogFilePath setting. The setting's environment variables are
 * expanded and its %ApplicationName% placeholder is replaced with the executing assembly's name,
 * then ASDirectory combines that with a subfolder. GetLogFilePath uses the assembly name as the
 * subfolder and falls back to a fixed template when resolution throws. GetGroupDownloadLogFilePath
 * uses a fixed folder name and has no fallback.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;

namespace FlightPlanningSystem
{
    public class LogFileHelper
    {
        public static string GetLogFilePath()
        {
            var assemblyName = Assembly.GetExecutingAssembly().GetName();

            try
            {
                return new ASDirectory(ResolveLogFilePathSetting(Properties.Settings.Default.LogFilePath), assemblyName.Name).Path;
            }
            catch (Exception ex)
            {
                var log = ASLogManager.Instance.GetLogger(typeof(LogFileHelper));
                log.Warning("GetLogFilePath", ex);
                // This fallback string is returned as written, so its variables and placeholder
                // stay unexpanded for the caller.
                return @"%temp%\CONTOSO\PPS8\%ApplicationName%";
            }
        }

        private static string ResolveLogFilePathSetting(string logFilePathSetting)
        {
            var expandEnvironmentVariables = Environment.ExpandEnvironmentVariables(logFilePathSetting);
            const string placeholder = @"\%ApplicationName\%";
            var applicationName = GetApplicationName();
            // The placeholder match ignores case, and doubled backslashes left by substitution are
            // collapsed to single ones, except a leading pair that marks a network share.
            return Regex.Replace(Regex.Replace(expandEnvironmentVariables, placeholder, applicationName,
                RegexOptions.IgnoreCase), @"(?<!^)\\\\", @"\");
        }

        private static string GetApplicationName()
        {
            return Assembly.GetExecutingAssembly().GetName().Name;
        }

        public static string GetGroupDownloadLogFilePath()
        {
            return new ASDirectory(ResolveLogFilePathSetting(Properties.Settings.Default.LogFilePath), @"GroupDownloadService").Path;
        }
    }
}
