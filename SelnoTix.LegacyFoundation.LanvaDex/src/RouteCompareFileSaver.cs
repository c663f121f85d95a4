/*
 * Turns a RouteCompareFile into text and writes it to disk, returning a SaveFileResult instead of
 * throwing on I/O problems. GetFLTLine turns each header field into a "NAME;value" line, and an
 * empty ROUTES header is followed by the raw ROUTES content. GetFLTLine errors escape as
 * LanvaDexException because the lines are built before the guarded write.
 */
using SelnoTix.LegacyFoundation.LanvaDex.Exceptions;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.IO;
using System.Text;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    public class RouteCompareFileSaver
    {
        /// <summary>
        /// Saves the route compare file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="routeCompareFile">The route compare file.</param>
        /// <returns></returns>
        /// <exception cref="LanvaDexException"></exception>
        public SaveFileResult SaveRouteCompareFile(string path, RouteCompareFile routeCompareFile)
        {
            SaveFileResult result = SaveFileResult.OK;

            StringBuilder sb = new StringBuilder();

            // A null file yields error without touching the disk.
            if (routeCompareFile == null)
            {
                result = SaveFileResult.error;
                return result;
            }

            sb.AppendFormat(GetFLTLine(nameof(routeCompareFile.DOFSTD), routeCompareFile.DOFSTD));
            sb.AppendFormat(GetFLTLine(nameof(routeCompareFile.DEP), routeCompareFile.DEP));
            sb.AppendFormat(GetFLTLine(nameof(routeCompareFile.DEST), routeCompareFile.DEST));
            sb.AppendFormat(GetFLTLine(nameof(routeCompareFile.ACFT), routeCompareFile.ACFT));
            sb.AppendFormat(GetFLTLine(nameof(routeCompareFile.ROUTES), ""));
            // ROUTES text goes in untrimmed and with no line break added after it, so it may span
            // several lines.
            sb.Append(routeCompareFile.ROUTES);

            try
            {
                var directory = Path.GetDirectoryName(path);
                // A missing directory is not created and makes the result error.
                if (Directory.Exists(directory))
                    File.WriteAllText(path, sb.ToString());
                else
                    result = SaveFileResult.error;
            }
            catch
            {
                // Write failures such as denied access become error instead of propagating.
                result = SaveFileResult.error;
            }

            return result;
        }

        /// <summary>
        /// Creates the line for the FLT File.
        /// </summary>
        /// <param name="ValueName"></param>
        /// <param name="Value"></param>
        /// <exception cref="LanvaDexException"></exception>
        private string GetFLTLine(string ValueName, string Value)
        {
            string ret = "";
            try
            {
                // An empty name yields an empty string, so no line is added for it.
                if (!string.IsNullOrEmpty(ValueName))
                {
                    if (string.IsNullOrEmpty(Value)) Value = "";
                    // For example ("DEP", " ABC ") gives "DEP;ABC\r\n", and a null or empty Value
                    // gives "DEP;\r\n".
                    ret = string.Format("{0};{1}{2}", ValueName, Value.Trim(), "\r\n");
                }
            }
            catch (Exception ex)
            {
                throw new LanvaDexException(string.Format(Resources.GETFLTLINE_ERROR_GETTING_FLTLINE, ValueName.ToString()), ex, SeverityLevel.Error);
            }

            return ret;
        }
    }
}
