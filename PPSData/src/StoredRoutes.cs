/*
 * Reads the company's stored routes from the file PPSRoute.pps in the company data folder of the
 * user's current account, one route per line. GetRouteListFromPPSFile turns each non-blank line
 * into a clsStoredRoute. FillCompanyStoredRouteList puts that list into
 * PPSSettings.CompanyStoredRouteList. A missing file gives an empty list or a count of 0, and
 * other errors are rethrown as a new Exception that holds the original's text.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;
using System;
using System.Collections.Generic;

namespace PPSData
{
    public class StoredRoutes
    {
        /// <summary>
        /// These are public and not readonly, so a change to the name or extension affects every
        /// later call that builds the path.
        /// </summary>
        public static string PPSRouteFileName = "PPSRoute";
        public static string PPSRouteFileExtension = "pps";

        public static List<clsStoredRoute> GetRouteListFromPPSFile(IUser User)
        {
            List<clsStoredRoute> Result = new List<clsStoredRoute>();
            try
            {
                if (System.IO.File.Exists(GetPPSRouteFileName(User)))
                {
                    using (System.IO.StreamReader SR = LoadStreamReader(GetPPSRouteFileName(User)))
                    {
                        string strLine = SR.ReadLine();
                        while (!(strLine == null))
                        {
                            // Lines that are blank or only whitespace are skipped. Every other
                            // line is passed whole to the clsStoredRoute constructor, which does
                            // the parsing.
                            if (!(string.IsNullOrEmpty(strLine.Trim())))
                            {
                                clsStoredRoute NewRoute = new clsStoredRoute(strLine);
                                Result.Add(NewRoute);
                            }
                            strLine = SR.ReadLine();
                        }
                    }
                }
                return Result;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        private static System.IO.StreamReader LoadStreamReader(string fileName)
        {
            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    // The file is opened read-only with FileShare.Read, so other readers can open
                    // it at the same time. The open fails while another handle has the file open
                    // for writing.
                    return new System.IO.StreamReader(
                                                       new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new Exception("PPSData - clsPriceCalcFile", exception);
            }
        }

        /// <summary>
        /// Counts every line, blank ones included, so three routes and one blank line give 4. This
        /// can be more than the number of routes GetRouteListFromPPSFile returns.
        /// </summary>
        public static int GetRouteListCountFromPPSFile(IUser User)
        {
            int Result = 0;
            try
            {
                if (System.IO.File.Exists(GetPPSRouteFileName(User)))
                {
                    using (System.IO.StreamReader SR = LoadStreamReader(GetPPSRouteFileName(User)))
                    {
                        string strLine = SR.ReadLine();
                        while (!(strLine == null))
                        {
                            strLine = SR.ReadLine();
                            Result += 1;
                        }
                    }
                }
                return Result;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public static void FillCompanyStoredRouteList(IUser User)
        {
            try
            {
                // The shared list is replaced rather than added to, so each call drops the entries
                // of the previous load.
                PPSSettings.CompanyStoredRouteList = GetRouteListFromPPSFile(User);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public static string GetPPSRouteFileName(IUser User)
        {
            try
            {
                return System.IO.Path.Combine(PPS2CBSettings.get_CompanyDataDir(User.CurrentAccount), PPSRouteFileName + "." + PPSRouteFileExtension);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }

        }
    }
}
