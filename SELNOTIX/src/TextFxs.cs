/*
 * Static string helpers for the flight-information pages. They turn plain text into HTML spacing
 * and breaks, and they split and rebuild URL query strings. They build flight selector labels from
 * parallel lists or from DataTable rows; the list path can add EOBT and CTOT times through Flight
 * lookups. The rest map item codes to display names and build delimited lists and small prefixes.
 * Several helpers use 1-based Microsoft.VisualBasic string positions, where InStr returns 0 for
 * "not found".
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using SelnoTix.Legacy;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using SELNOTIX.FlightPlanning;

namespace SELNOTIX
{
    public class TextFxs
    {
        #region Text Replacements and content extraction methods

        /// <summary>
        /// Replaces non-overlapping pairs left to right. Four spaces become four &amp;nbsp;
        /// entities, while three spaces become "&amp;nbsp;&amp;nbsp; " with the last space left
        /// plain. A null input gives an empty string, because StringBuilder treats null as empty.
        /// </summary>
        public static string DblVbSpaceToHtml(string sText)
        {
            StringBuilder sbText = new StringBuilder(sText);
            return sbText.Replace("  ", "&nbsp;&nbsp;").ToString();
        }

        /// <summary>
        /// CRLF is replaced first so that each pair turns into one BR tag rather than a stray "\r"
        /// before a BR tag. A lone "\r" is left as it is.
        /// </summary>
        public static string VbLnBreakToHtml(string sText)
        {
            return Strings.Replace(Strings.Replace(sText, "\r\n", "<BR>", 1, -1, CompareMethod.Binary), "\n", "<BR>", 1, -1, CompareMethod.Binary);
        }

        public static string ExtractDomain(string sURL, string sRawURL)
        {
            return Strings.Mid(Strings.Left(sURL, Strings.InStr(sURL, sRawURL, CompareMethod.Binary) - 1), Strings.InStr(sURL, "//", CompareMethod.Binary) + 2);
        }

        public static string GetTelrerexFlightLogIDFromCBFlightNameAndATCID(string sATCID, string sCBFlightName)
        {
            string sTelrerexFltLogID = sATCID;
            // Checks whether the fourth character from the end is a dash. If it is, the last 8
            // characters are appended, otherwise the last 10. For example, "FLT 1234-REG" ends in
            // "-REG", so "1234-REG" is added after the ATC ID.
            if (Strings.Right(sCBFlightName, 4).Substring(0, 1) == "-")
            {
                sTelrerexFltLogID = sTelrerexFltLogID + Strings.Right(sCBFlightName, 8);
            }
            else
            {
                sTelrerexFltLogID = sTelrerexFltLogID + Strings.Right(sCBFlightName, 10);
            }

            return sTelrerexFltLogID;
        }

        public static string GetFlightLabel(string sFlightLogName, string sSTD, [Optional, DefaultParameterValue(false)] bool boUseBulletPrefix, [Optional, DefaultParameterValue(false)] bool boNoCompanyICAOPrefix)
        {
            // Yes - an ArrayList because that was the only established way to populate the item in the INFO flight selector ComboBox without a problem (see comments at CallSign_SelectedIndexChanged)
            ArrayList alA = new ArrayList();
            ArrayList alB = new ArrayList();
            ArrayList alC = new ArrayList();

            // The three characters are cut here, and GetFlightsLabels is then called with its
            // flags at their defaults, so the prefix is not cut twice.
            if (boNoCompanyICAOPrefix == true)
            {
                sFlightLogName = sFlightLogName.Substring(3);
            }
            alA.Add(sFlightLogName);
            alB.Add(sSTD);
            alC = TextFxs.GetFlightsLabels(alA, alB);

            // A one-item input always yields one label. The fallback text only covers a result of
            // any other size.
            if (alC.Count == 1)
            {
                return Conversions.ToString(alC[0]);
            }
            else
            {
                return "[Failed to get flight name]";
            }
        }

        /// <summary>
        /// alsSTDs and alsTelrerexFlightLogIDs are read by the same index j as the names, so each
        /// needs at least as many items as alsDisplayFlightNames. A label reads "name (STD
        /// xxxxxx)", keeping only the last six characters of the formatted STD, followed by any
        /// EOBT/CTOT text.
        /// </summary>
        public static ArrayList GetFlightsLabels(ArrayList alsDisplayFlightNames, ArrayList alsSTDs, bool boUseBulletPrefix = false, bool boNoCompanyICAOPrefix = false, ArrayList alsTelrerexFlightLogIDs = null, string sPPSName = "")
        {
            ArrayList alsFlightsLabels = new ArrayList();
            StringBuilder sbFlightNameSTD = new StringBuilder();
            int j = 0;

            // Each name is cast to string, so the list must hold only strings. A name shorter than
            // three characters makes Substring(3) throw when the prefix flag is set.
            foreach (string sDisplayFlightName in alsDisplayFlightNames)
            {
                if (boUseBulletPrefix)
                {
                    sbFlightNameSTD.Append("• ");
                }
                if (boNoCompanyICAOPrefix)
                {
                    sbFlightNameSTD.Append(sDisplayFlightName.Substring(3));
                }
                else
                {
                    sbFlightNameSTD.Append(sDisplayFlightName);
                }
                sbFlightNameSTD.Append(" (STD ");
                sbFlightNameSTD.Append(Strings.Right((Strings.Format(alsSTDs[j], "")), 6));
                sbFlightNameSTD.Append(")");
                if (alsTelrerexFlightLogIDs != null)
                {
                    // When IDs are given, one GetTelrerexTimesInfo_SingleFlightLog call is made per
                    // flight.
                    sbFlightNameSTD.Append(GetAnyTelrerexTimesInfoToAppendToFltLbl(sPPSName, Conversions.ToString(alsTelrerexFlightLogIDs[j]), Conversions.ToString(alsSTDs[j])));
                }

                alsFlightsLabels.Add(sbFlightNameSTD.ToString());
                // Clearing the builder per item keeps each label from carrying the text of the
                // ones before it.
                sbFlightNameSTD.Length = 0;

                j += 1;
            }

            return alsFlightsLabels;
        }

        /// <summary>
        /// Appends times only when the lookup returns exactly one row. EOBT comes before CTOT, each
        /// led by three spaces, and blank or null values are skipped. For example, "0830" and
        /// "0845" give "   EOBT 0830   CTOT 0845". Zero or several rows give an empty string.
        /// </summary>
        public static string GetAnyTelrerexTimesInfoToAppendToFltLbl(string sPPSName, string sTelrerexFlightLogID_CurFlt, string sSTD_CurFlt)
        {
            string sTelrerexTimesInfo = "";
            DataTable dt = null;

            dt = Flight.GetTelrerexTimesInfo_SingleFlightLog(sPPSName, sTelrerexFlightLogID_CurFlt, sSTD_CurFlt);

            if (dt.Rows.Count == 1)
            {
                if (!(dt.Rows[0]["EOBT"] == null) & !(dt.Rows[0]["EOBT"] is DBNull))
                {
                    string EOBT = Strings.Trim(Conversions.ToString(dt.Rows[0]["EOBT"]));
                    if (EOBT.Length > 0)
                    {
                        sTelrerexTimesInfo = sTelrerexTimesInfo + "   EOBT " + EOBT;
                    }
                }
                if (!(dt.Rows[0]["CTOT"] == null) & !(dt.Rows[0]["CTOT"] is DBNull))
                {
                    string CTOT = Strings.Trim(Conversions.ToString(dt.Rows[0]["CTOT"]));
                    if (CTOT.Length > 0)
                    {
                        sTelrerexTimesInfo = sTelrerexTimesInfo + "   CTOT " + CTOT;
                    }
                }
            }

            return sTelrerexTimesInfo;
        }

        public static ArrayList GetFlightsLabels(DataTable dtFlightRecords, bool boUseBulletPrefix = false, bool boNoCompanyICAOPrefix = false)
        {
            ArrayList alFlightLabels = new ArrayList();

            // The helper appends to the list it is given and never reassigns either ref argument,
            // so the new list comes back filled.
            GetFlightLabels_UseDataSetAsSource(ref dtFlightRecords, ref alFlightLabels, boUseBulletPrefix, ref boNoCompanyICAOPrefix);
            return alFlightLabels;
        }

        public static ArrayList GetFlightsLabels(string sFlightIDInts, bool boUseBulletPrefix = false, bool boNoCompanyICAOPrefix = false)
        {
            DataTable dt = null;
            // Loads the rows for the given flight ID string, then labels them from the FlightLogID
            // and SchTimeDep columns. These labels carry no EOBT or CTOT text.
            dt = Flight.GetAnyNumberOfFlightLogs_LtdFieldsOnly(sFlightIDInts, null);

            ArrayList alFlightLabels = new ArrayList();

            GetFlightLabels_UseDataSetAsSource(ref dt, ref alFlightLabels, boUseBulletPrefix, ref boNoCompanyICAOPrefix);
            return alFlightLabels;
        }

        /// <summary>
        /// Builds each label in the same form as the list overload, using the FlightLogID and
        /// SchTimeDep columns. Labels are appended to whatever alsFlightsLabels already holds.
        /// </summary>
        public static void GetFlightLabels_UseDataSetAsSource(ref DataTable dtFlightRecords, ref ArrayList alsFlightsLabels, bool boUseBulletPrefix, [Optional, DefaultParameterValue(false)] ref bool boNoCompanyICAOPrefix)
        {
            StringBuilder sbFlightNameSTD = new StringBuilder();

            foreach (DataRow dr in dtFlightRecords.Rows)
            {
                if (boUseBulletPrefix)
                {
                    sbFlightNameSTD.Append("• ");
                }
                if (boNoCompanyICAOPrefix)
                {
                    sbFlightNameSTD.Append(dr["FlightLogID"].ToString().Substring(3));
                }
                else
                {
                    sbFlightNameSTD.Append(dr["FlightLogID"]);
                }
                sbFlightNameSTD.Append(" (STD ");
                sbFlightNameSTD.Append(Strings.Right((Strings.Format(dr["SchTimeDep"], "")), 6));
                sbFlightNameSTD.Append(")");

                alsFlightsLabels.Add(sbFlightNameSTD.ToString());
                sbFlightNameSTD.Length = 0;
            }
        }

        public static string FlightInfoItemAsClearText(string sItemType)
        {
            string functionReturnValue = null;
            // A null item type is treated as an empty string and falls to the default.
            switch (sItemType ?? "")
            {
                // Each case accepts either the item name or its numeric code. Codes "0" to "3" and
                // "5" to "10" have names, while "4", "11" and any other text give "Unknown Item".
                case "Messages":
                case "0":
                    {
                        functionReturnValue = "Messages";
                        break;
                    }
                case "Log":
                case "1":
                    {
                        functionReturnValue = "Flight Log";
                        break;
                    }
                case "WX":
                case "2":
                    {
                        functionReturnValue = "WX";
                        break;
                    }
                case "NOTAMs":
                case "3":
                    {
                        functionReturnValue = "NOTAMs";
                        break;
                    }
                case "ATCFlightPlanShort":
                case "5":
                    {
                        functionReturnValue = "Short ATC Flight Plan";
                        break;
                    }
                case "ATCFlightPlanFull":
                case "6":
                    {
                        functionReturnValue = "Full ATC Flight Plan";
                        break;
                    }
                case "WXCharts":
                case "7":
                    {
                        functionReturnValue = "WX Charts";
                        break;
                    }
                case "UploadedDocuments":
                case "8":
                    {
                        functionReturnValue = "Uploaded Documents";
                        break;
                    }
                case "RunwayAnalysis":
                case "9":
                    {
                        functionReturnValue = "Runway Analysis";
                        break;
                    }
                case "10":
                case "AcukwikAirportInfo":
                    {
                        functionReturnValue = "Acukwik Airport Info";
                        break;
                    }
                case "11":
                case "UnknownItem":
                default:
                    {
                        functionReturnValue = "Unknown Item";
                        break;
                    }



            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns null when the link has no "?" or the name appears nowhere in it. With several
        /// parameters, the first one starting with name + "=" wins, and its value is everything after
        /// its first "=". For example, "p?a=1&amp;fid=7" with "fid" gives "7". Matching is
        /// case-sensitive.
        /// </summary>
        public static string ExtractQueryStringValue(string sLink, string sQueryStringName)
        {
            string sQSValue = null;
            string[] asOptions;
            string sOption;

            // Both checks look anywhere in the link, so the name may match text outside a
            // parameter name.
            if (Strings.InStr(sLink, "?", CompareMethod.Binary) > 0 & Strings.InStr(sLink, sQueryStringName, CompareMethod.Binary) > 0)
            {
                string sQueryString = Strings.Mid(sLink, Strings.InStr(sLink, "?", CompareMethod.Binary) + 1);

                if (Strings.InStr(sQueryString, "&", CompareMethod.Binary) > 0)
                {
                    asOptions = Strings.Split(sQueryString, "&", -1, CompareMethod.Binary);

                    foreach (string sTempLoopVar_asOption in asOptions)
                    {
                        sOption = sTempLoopVar_asOption;
                        if (Strings.InStr(sOption, sQueryStringName + "=", CompareMethod.Binary) == 1)
                        {
                            sQSValue = Strings.Mid(sOption, Strings.InStr(sOption, "=", CompareMethod.Binary) + 1);
                            break;
                        }
                    }
                }
                else
                {
                    // A single parameter is not checked against the name. Its value is whatever
                    // follows its first "=", so "p?x=fid" with "fid" gives "fid". With no "=", Mid
                    // starts at 1 and returns the whole query string.
                    sQSValue = Strings.Mid(sQueryString, Strings.InStr(sQueryString, "=", CompareMethod.Binary) + 1);
                }
            }

            return sQSValue;
        }

        /// <summary>
        /// Returns the link unchanged when it has no "?" or the name is absent. With several
        /// parameters and no option starting with name + "=", the result is null.
        /// </summary>
        public static string ReplaceQueryStringValue(string sLink, string sQueryStringName, string sReplacementValue)
        {
            string sLinkWReplacedQuery = null;
            string[] asOptions;
            string sOption;
            string sLeftPart, sOldQueryStringValue, sPartAfterQSValue;
            int j;

            if (Strings.InStr(sLink, "?", CompareMethod.Binary) > 0 & Strings.InStr(sLink, sQueryStringName, CompareMethod.Binary) > 0)
            {
                // The variable i holds the 1-based position of "?", and the query text starts at i
                // + 1.
                int i = Strings.InStr(sLink, "?", CompareMethod.Binary);
                string sQueryStringBeginning = Strings.Left(sLink, i - 1);

                string sEverythingAfterQSBeginning = Strings.Mid(sLink, Strings.InStr(sLink, "?", CompareMethod.Binary) + 1);

                if (Strings.InStr(sEverythingAfterQSBeginning, "&", CompareMethod.Binary) > 0)
                {
                    asOptions = Strings.Split(sEverythingAfterQSBeginning, "&", -1, CompareMethod.Binary);

                    foreach (string sTempLoopVar_asOption in asOptions)
                    {
                        sOption = sTempLoopVar_asOption;
                        if (Strings.InStr(sOption, sQueryStringName + "=", CompareMethod.Binary) == 1)
                        {
                            // j points just past the name of the first parameter in the query
                            // named exactly so, so Left also keeps the "=". For "p?a=1&fid=7&b=2"
                            // and "fid", the name starts at 7 and j = 10. The left part is
                            // "p?a=1&fid=", the old value "7" is skipped and "&b=2" follows, giving
                            // "p?a=1&fid=9&b=2" for "9".
                            j = i + Strings.InStr("&" + sEverythingAfterQSBeginning, "&" + sQueryStringName + "=", CompareMethod.Binary) + Strings.Len(sQueryStringName);
                            sLeftPart = Strings.Left(sLink, j);
                            sOldQueryStringValue = Strings.Mid(sOption, Strings.InStr(sOption, "=", CompareMethod.Binary) + 1);

                            // Skipping the old value's length lands just past it, so the rest of
                            // the link, including later parameters, is kept.
                            sPartAfterQSValue = Strings.Mid(sLink, Strings.Len(sLeftPart) + Strings.Len(sOldQueryStringValue) + 1);
                            sLinkWReplacedQuery = sLeftPart + sReplacementValue + sPartAfterQSValue;

                            break;
                        }
                    }
                }
                else
                {
                    // With a single parameter, the whole query is rebuilt as name=value, whatever
                    // parameter was there before. For example, "p?a=1" with name "a" and value "2"
                    // gives "p?a=2".
                    sLinkWReplacedQuery = sQueryStringBeginning + "?" + sQueryStringName + "=" + sReplacementValue;
                }
            }
            else
            {
                sLinkWReplacedQuery = sLink;
            }

            return sLinkWReplacedQuery;
        }

        public static ArrayList GetDelimitedQueryStringValue(string sLinkWDelimitedQSValue, string sQueryStringName, string sDelimiter)
        {
            ArrayList alDelimitedValue = new ArrayList();
            Array asDelimValueItems;

            // Link, name and delimiter are all upper-cased first. Matching therefore ignores case
            // and the returned items are upper case. For example, "p?ids=1,2" with "IDS" and ","
            // gives "1" and "2".
            asDelimValueItems = Strings.Split((ExtractQueryStringValue(Strings.UCase(sLinkWDelimitedQSValue), Strings.UCase(sQueryStringName))), (Strings.UCase(sDelimiter)), -1, CompareMethod.Binary);
            alDelimitedValue.AddRange(asDelimValueItems);

            return alDelimitedValue;
        }

        public static string AssembleDelimitedList(string sDelimiter, ArrayList alTheListValues, bool boIntegerValues)
        {
            StringBuilder sbList = new StringBuilder();
            bool boFirstItemOfList = true;

            // The delimiter goes before every item except the first. For example, 1, 2 and 3 with
            // "," give "1,2,3", and an empty list gives "".
            if (boIntegerValues == false)
            {
                foreach (string sTheListValue in alTheListValues)
                {
                    if (boFirstItemOfList == true)
                    {
                        boFirstItemOfList = false;
                    }
                    else
                    {
                        sbList.Append(sDelimiter);
                    }
                    sbList.Append(sTheListValue);
                }
            }
            else
            {
                // Each item is unboxed to int, so this branch needs boxed integers only.
                foreach (int iTheListValue in alTheListValues)
                {
                    if (boFirstItemOfList == true)
                    {
                        boFirstItemOfList = false;
                    }
                    else
                    {
                        sbList.Append(sDelimiter);
                    }
                    sbList.Append(Strings.Format(iTheListValue.ToString(), ""));
                }
            }

            return sbList.ToString();
        }

        #endregion Text Replacements methods


        #region Misc functions

        /// <summary>
        /// Pads a single-character number to two characters. For example, 7 gives "07" while 12 and
        /// -3 are returned unchanged.
        /// </summary>
        public static string ListOrderPrefix(int ItemsInListSoFar)
        {
            string sItemNumber = Strings.Format(ItemsInListSoFar.ToString(), "");
            if (Strings.Len(sItemNumber) > 1)
            {
                return sItemNumber;
            }
            else
            {
                return "0" + sItemNumber;
            }
        }

        public static string FlightGroupNonCompactingPrefix(int iFlightOrderNumber, int iFlightTotal)
        {
            // For example, order 2 of 5 gives "FGNC_F2:5_".
            return "FGNC_F" + Strings.Format(iFlightOrderNumber, "") + ":" + Strings.Format(iFlightTotal, "") + "_";

        }

        public static string ReplaceChars(string sOrigTxt, string sCharsToReplace, char cReplaceBy, [Optional, DefaultParameterValue(0)] ref int iReplaceCount)
        {
            // The characters go inside a regex character class, so "]", "\", a leading "^" or a
            // "-" between two characters keep their regex meaning. For example, " -" with '_'
            // turns "a-b c" into "a_b_c" and sets the count to 2.
            string sCharsListForRegEx = "[" + sCharsToReplace + "]";
            string sConvertedText = "";

            if (System.Text.RegularExpressions.Regex.IsMatch(sOrigTxt, sCharsListForRegEx))
            {
                // The count is written only when something matches. With no match, iReplaceCount
                // keeps the value the caller passed in.
                iReplaceCount = System.Text.RegularExpressions.Regex.Matches(sOrigTxt, sCharsListForRegEx).Count;
                sConvertedText = System.Text.RegularExpressions.Regex.Replace(sOrigTxt, sCharsListForRegEx, Conversions.ToString(cReplaceBy));
            }
            else
            {
                sConvertedText = sOrigTxt;
            }

            return sConvertedText;
        }

        public static string RemoveAnyRefreshRecalcSuffix(string sFlightLogName)
        {
            // As a fix to deal with reloaded flight with MVT data obtained after their original planning, we are forcing a refresh of the weights and performance calcs by appending "-R" onto the flight ID
            // With this code, we are reversing the appending, to get back to the original "name"

            string sFlightLogName_minusRecalcDesignation = sFlightLogName;

            // Only one trailing "-R" is removed, so "ABC1-R-R" becomes "ABC1-R".
            if (Strings.Right(sFlightLogName, 2) == "-R")
            {
                sFlightLogName_minusRecalcDesignation = Strings.Mid(sFlightLogName, 1, Strings.Len(sFlightLogName) - 2);
            }

            return sFlightLogName_minusRecalcDesignation;
        }

        #endregion Misc functions

      


    }
}
