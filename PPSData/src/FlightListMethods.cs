/*
 * Helpers for flight list data: a keyed dictionary lookup, rounding of fuel strings to whole
 * units, a quoted criteria string for a flight plan, a route text flattener and a lookup of the
 * aircraft file for a flight. GetFPLAcft fetches the flight's messages through the TELREREX
 * service and takes the latest flight plan message. It reads the REG/ entry from that message and
 * looks for a matching ".ac6" file in the assets folder. The fuel and aircraft lookups swallow
 * their failures and return "" or null, while the criteria builder rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Helpers;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Legacy;
using ASInterfaces.UserInterfaces;

namespace PPSData
{
    public class FlightListMethods
    {

        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(FlightListMethods));

        /// <summary>
        /// The key is trimmed and upper-cased for both the check and the read, so the dictionary
        /// must hold upper-case keys. A missing key gives "" instead of an exception.
        /// </summary>
        public static string GetValueFromDictionary(string ValueName, Dictionary<string, string> Data)
        {
            if (Data.ContainsKey(ValueName.Trim().ToUpperInvariant()))
            {
                return Data[ValueName.Trim().ToUpperInvariant()];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Rounds half up using only the first digit after the separator, and a comma is looked for
        /// before a dot. "123,5" gives "124", "123.4" gives "123", and "12,49" gives "12" because
        /// only the 4 is seen. A value with no separator comes back unchanged. A null value, or a
        /// non-numeric whole part that needs rounding up, is logged and returns "".
        /// </summary>
        public static string GetFuelValue(string value)
        {
            try
            {
                string strFuelValue = value;

                if (value.IndexOf(",") >= 0)
                {
                    strFuelValue = value.Substring(0, value.IndexOf(","));

                    // The substring starts at the separator itself, so a length above 1 means at
                    // least one digit follows it; "12," returns "12".
                    if (value.Substring(value.IndexOf(",")).Length > 1)
                    {
                        string strValueFraction = value.Substring(value.IndexOf(",")+1, 1);
                        if (Information.IsNumeric(strValueFraction) && Conversions.ToInteger(strValueFraction) >= 5)
                        {
                            strFuelValue = (Conversions.ToInteger(strFuelValue) + 1).ToString();
                        }
                    }
                }
                else if (value.IndexOf(".") >= 0)
                {
                    strFuelValue = value.Substring(0, value.IndexOf("."));

                    if (value.Substring(value.IndexOf(".")).Length > 1)
                    {
                        string strValueFraction = value.Substring(value.IndexOf(".") + 1, 1);
                        if (Information.IsNumeric(strValueFraction) && Conversions.ToInteger(strValueFraction) >= 5)
                        {
                            strFuelValue = (Conversions.ToInteger(strFuelValue) + 1).ToString();
                        }
                    }
                }
                return strFuelValue;
            }
            catch (Exception ex)
            {
                s_Log.Warning("Error convertinf fuel value: "+value, ex);
                return "";
            }
        }

        private static string GetFlightListCriteria(FPLListItem FPL)
        {
            // Starting with "1=1" lets every clause begin with AND. Each value passes through
            // EscapeCriteriaValue before it is placed between single quotes.
            string strResult = "1=1";
            try
            {
                strResult += " AND ATCID='" + EscapeCriteriaValue(FPL.ATCId) + "' ";
                strResult += " AND ATCDep='" + EscapeCriteriaValue(FPL.ATCDep) + "' ";
                strResult += " AND ATCDest='" + EscapeCriteriaValue(FPL.ATCDest) + "' ";
                strResult += " AND SchTimeDep='" + EscapeCriteriaValue(FPL.SchTimeDep) + "' ";

                return strResult;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        private static string EscapeCriteriaValue(object value)
        {
            string strValue = Convert.ToString(value);
            // Doubling single quotes keeps a value inside its quoted literal, so O'HARE is written
            // as 'O''HARE'.
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        public static string GetFPLAcft(IUser User, FPLListItem FPL)
        {
            try
            {
                List<FPLMessage> FPLMessageList = new List<FPLMessage>();
                using (var svc = WebServiceFactoryFacade.GetTELREREXService())
                {
                    FPLMessageList = svc.GetMsgsForFlight(User, FPL.Id).ToList();
                }
                FPLMessage FPLMessage = new TELREREXServiceReferenceHelper().GetLatestFPLMsgItem(User,FPLMessageList, false, "", false);
                string strREG = "";
                if (FPLMessage.Text.IndexOf("REG/") >= 0)
                {
                    // Takes the text from "REG/" up to the first whitespace, after nulls are
                    // removed and line breaks are turned into spaces, then drops the "REG/"
                    // prefix. For "... REG/DABCD RMK/X" the result is "DABCD". Any exception from
                    // the service call or this parsing reaches the empty catch, and the method
                    // returns null.
                    strREG = FPLMessage.Text.Substring(FPLMessage.Text.IndexOf("REG/"));
                    strREG = strREG.Replace("\0", "");
                    strREG = strREG.Replace("\r\n", " ");
                    strREG = strREG.Replace("\n", " ");
                    strREG = strREG.Replace("\r", " ");
                    if (strREG.IndexOf(" ") >= 0)
                    {
                        strREG = strREG.Substring(0, strREG.IndexOf(" "));
                    }
                    strREG = strREG.Replace("REG/", "");
                }

                string strAcType = "";
                // Three file names are tried in order: the full registration, its last three
                // characters, then the ATC id. The first "<name>.ac6" that exists wins, so "DABCD"
                // can match "BCD.ac6". When none exists, "" is returned.
                if (System.IO.File.Exists(System.IO.Path.Combine(PPS2CBSettings.get_AssetsDir(), strREG + ".ac6")))
                {
                    strAcType = strREG;
                }
                else if ((strREG.Length >= 3) && (System.IO.File.Exists(System.IO.Path.Combine(PPS2CBSettings.get_AssetsDir(), strREG.Substring(strREG.Length - 3, 3) + ".ac6"))))
                {
                    strAcType = strREG.Substring(strREG.Length - 3, 3);
                }
                else if (System.IO.File.Exists(System.IO.Path.Combine(PPS2CBSettings.get_AssetsDir(), FPL.ATCId + ".ac6")))
                {
                    strAcType = Convert.ToString(FPL.ATCId);
                }

                return strAcType;
            }
            catch {}

            return null;
        }

        /// <summary>
        /// Every line break becomes a space, then runs of spaces are thinned in two passes: three
        /// become one, then two become one. Five spaces end up as two. A null or empty input gives
        /// "".
        /// </summary>
        private static string ReplaceCRLF(object ATCRouteItem)
        {
            string strResult = string.Empty;
            if ((ATCRouteItem == null) || string.IsNullOrEmpty(ATCRouteItem.ToString()))
            {
                return strResult;
            }
            strResult = ATCRouteItem.ToString();
            strResult = strResult.Replace("\r\n", " ");
            strResult = strResult.Replace("\r", " ");
            strResult = strResult.Replace("\n", " ");
            strResult = strResult.Replace("   ", " ");
            strResult = strResult.Replace("  ", " ");
            return strResult;
        }
    }
}
