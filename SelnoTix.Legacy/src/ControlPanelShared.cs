using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy
{
    public class ControlPanelShared
    {
        public static string NetworkstatusOnlineText = "Network status: Online";
        public static string NetworkstatusNotOnlineText = "Network status: Not online";
        public static string NoGridWindsText = "No grid winds available";
        public static string PPSNotFoundText = "PPS Not found";
        public static string NoPPSNameText = "PPS: NOT VALID";
        /// <summary>
        /// A shared static map with no locking, so it should only be touched from a single thread.
        /// </summary>
        public static Dictionary<string, Process> ProcessList = new Dictionary<string, Process>();
        /// <summary>
        /// The control panel's main window, set when it starts.
        /// </summary>
        public static System.Windows.Forms.Form MainForm;

        /// <summary>
        /// This returns the grid winds validate date
        /// </summary>
        /// <returns>Text of validate date for supporting legacy FAST form. Contains NoGridWindsText if no grid winds are available.</returns>
        public static string GetGridWindsStatusText()
        {
            // Any failure, such as a missing MetDir, leaves the no-winds text in place.
            string result = NoGridWindsText;
            try
            {
                var d = new DirectoryInfo(PPS2CBSettings.MetDir);
                if (d.GetFiles("d*.dmi").Length > 0)
                {
                    var latestValidDate = GetLatestGridWindDate();
                    // Winds whose validity ended more than one day ago are reported the same way
                    // as having no winds at all.
                    if (latestValidDate > DateTime.UtcNow.AddDays(-1d))
                    {
                        result = "Grid winds valid to: " + latestValidDate.ToString("yyyy-MMM-dd HH:mm").ToUpper() + " UTC";
                    }
                }
            }
            catch
            {
                // do nothing
            }

            return result;
        }

        /// <summary>
        /// Returns DateTime.MinValue when there are no matching files or the directory cannot be
        /// read.
        /// </summary>
        public static DateTime GetLatestGridWindDate()
        {
            var result = default(DateTime);
            try
            {
                var d = new DirectoryInfo(PPS2CBSettings.MetDir);
                if (d.GetFiles("d*.dmi").Length > 0)
                {
                    var fileNames = new List<string>();
                    foreach (var f in d.GetFiles("d*.dmi"))
                    {
                        fileNames.Add(f.Name);
                    }

                    result = GetLatestGridWindDate(fileNames);
                }
            }
            catch
            {
                // do nothing
            }

            return result;
        }

        public static DateTime GetLatestGridWindDate(IEnumerable<string> fileNames)
        {
            var result = default(DateTime);
            var latestDateInFile = default(DateTime);
            foreach (var fn in fileNames)
            {
                // The second character of the file name is the year. Grid files often have a 1 character year, but the first character of the year can be a letter.
                // Grid winds dated January 1 2011, 2012, and 2013 have a single digit of 1, 2, and 3.
                // Grid winds dated 2009 and 2010 have a 1 character year of 9 and 0
                if (fn.Length == 12)
                {
                    // Digit years: 9 maps to 2009 and any other digit d maps to 2010+d, so "3"
                    // gives 2013. Characters 2-7 hold month, day and hour.
                    if (Information.IsNumeric(fn.Substring(1, 1)))
                    {
                        if (fn.Substring(1).StartsWith("9"))
                        {
                            latestDateInFile = new DateTime(2009, Conversions.ToInteger(fn.Substring(2, 2)), Conversions.ToInteger(fn.Substring(4, 2)), Conversions.ToInteger(fn.Substring(6, 2)), 0, 0);
                        }
                        else
                        {
                            latestDateInFile = new DateTime(2010 + Conversions.ToInteger(fn.Substring(1, 1)), Conversions.ToInteger(fn.Substring(2, 2)), Conversions.ToInteger(fn.Substring(4, 2)), Conversions.ToInteger(fn.Substring(6, 2)), 0, 0);
                        }
                    }
                    else
                    {
                        // Letter years count from 'A' as 2010, so 'C' gives 2012 and 'D' gives
                        // 2013.
                        var ye = Strings.Asc(fn.Substring(1, 1).ToUpper()) - 65;
                        latestDateInFile = new DateTime(2010 + ye, Conversions.ToInteger(fn.Substring(2, 2)), Conversions.ToInteger(fn.Substring(4, 2)), Conversions.ToInteger(fn.Substring(6, 2)), 0, 0);
                    }
                }
                else if (fn.Length == 15)
                {
                    // new style file name dYYYYMMDDHH
                    latestDateInFile = new DateTime(Conversions.ToInteger(fn.Substring(1, 4)), Conversions.ToInteger(fn.Substring(5, 2)), Conversions.ToInteger(fn.Substring(7, 2)), Conversions.ToInteger(fn.Substring(9, 2)), 0, 0);
                }
                else
                {
                    // Any other name length is skipped. A name of the right length whose date
                    // fields don't parse throws out of this method.
                    continue;
                }

                if (latestDateInFile > result)
                {
                    result = latestDateInFile;
                }
            }

            return result;
        }

        public static string GetCBCredentialsStatusText(ASInterfaces.UserInterfaces.IUser User)
        {
            string result = "";
            try
            {
                result = "User Name: " + User.UserName.UserName;
            }
            catch
            {
                // do nothing 
            }

            return result;
        }
    }
}
