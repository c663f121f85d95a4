/*
 * Reads a NAT message file: the header gives the part, the message body and the validity window,
 * and the lines that follow give the records. Load checks the path, reads the whole file and calls
 * LoadNATHeader to fill Part, Body, ValidFrom and ValidTo. It then scans the text line by line,
 * creating records from lettered lines and NAR lines. LoadNATHeader cuts out the header text,
 * normalises month names with CheckMonth, and turns the date-time ending at each of the first two
 * 'HHMMZ' times into a DateTime through NatDate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

using SelnoTix.Legacy.NavItems;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace WebAutorouteGenerator
{
    public class clsNATFile
    {
        public string Part { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo keep DateTime's default value until LoadNATHeader parses them.
        /// Load ignores header failures, so both may stay unset after a successful Load.
        /// </summary>
        public DateTime ValidFrom;
        public DateTime ValidTo;

        public List<clsNATData> Load(string Filename)
        {
            List<clsNATData> NatList = new List<clsNATData>();
            try
            {
                {
                    string filename = Filename;
                    if ((filename.IndexOf("\\", StringComparison.Ordinal) < 0))
                    {   // Hvis der ikke er nogen \ så er det kun filnavnet der er angivet og det er ikke tilstrækkeligt.
                        throw new Exception("Error in NAT filename - the filename must be the full path to the NAT file.");
                    }

                    string strFile = null;
                    if (File.Exists(filename))
                    {
                        strFile = File.ReadAllText(filename);
                    }

                    if ((strFile != null) && (!string.IsNullOrEmpty(strFile)))
                    {   // Læs NAT herfra 
                        try
                        {
                            // Header errors are swallowed so the records can still be read from a
                            // file whose header does not parse.
                            LoadNATHeader(strFile);
                        }
                        catch
                        {
                        }

                        string strNATRow;
                        StringReader rdr = new StringReader(strFile);
                        strNATRow = rdr.ReadLine();
                        clsNATData Nat = null;
                        while (!(strNATRow == null))
                        {
                            // Lines of two characters or fewer are skipped, which also keeps the
                            // Substring(1, 1) check below in range.
                            if (!(string.IsNullOrEmpty(strNATRow.Trim()) | (strNATRow.Length <= 2)))
                            {
                                // A record line starts with a capital A to Z (codes 65 to 90)
                                // followed by a space (code 32).
                                if ((Strings.Asc(strNATRow.Substring(0, 1)) >= 65 & Strings.Asc(strNATRow.Substring(0, 1)) <= 90 & Strings.Asc(strNATRow.Substring(1, 1)) == 32))
                                {
                                    Nat = new clsNATData(strNATRow);
                                    NatList.Add(Nat);
                                }
                                else if (strNATRow.StartsWith("NAR ") | strNATRow.StartsWith("NAR-"))
                                {
                                    // A NAR line's own records are appended to the list, and the
                                    // NAR object is also attached to the most recent lettered
                                    // record if one has been read. NAR lines before any lettered
                                    // line only add their records.
                                    clsNATNARData natNar = new clsNATNARData(strNATRow);
                                    foreach (clsNATData natNarLine in natNar.NATList)
                                    {
                                        NatList.Add(natNarLine);
                                    }

                                    if (Nat != null)
                                    {
                                        Nat.NATNAR = natNar;
                                    }
                                }
                            }
                            strNATRow = rdr.ReadLine();
                        }
                    }
                }
                return NatList;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsNATFile", ex);
            }
        }

        /// <summary>
        /// Fills Body, Part, ValidFrom and ValidTo from the header. Any failure is rethrown with
        /// the inner exception's text in the message rather than as an inner exception.
        /// </summary>
        public bool LoadNATHeader(string strNAT)
        {
            try
            {
                string strLookFor = "NAT-";
                string strLookForA = Constants.vbCrLf + "PART";

                MatchCollection mc = Regex.Matches(strNAT, strLookFor);

                long L;
                long k;
                long k1;
                string strLS;
                string strTmp;

                if (mc.Count > 0)
                {
                    // Strings functions count from 1, hence Index + 1. Body becomes the text from
                    // 'NAT-' onwards, and L then points just past 'NAT-'.
                    L = mc[0].Index + 1;
                    Body = Strings.Mid(strNAT, (int)L);
                    L = (mc[0].Index + mc[0].Length + 1);

                    // The header ends at the first line starting with 'PART' after 'NAT-', found
                    // case-insensitively. If neither that nor a line starting with 'AMENDMENT'
                    // exists, k1 stays 0, k turns negative and Mid throws.
                    k1 = Strings.InStr((int)L, strNAT, strLookForA, CompareMethod.Text);
                    if (k1 == 0)
                    {
                        // Nogle NAT har desværre en forkert rækkefølge - nu korrigerer denne ting det forhåbentligt.
                        strLookForA = Constants.vbCrLf + "AMENDMENT";
                        k1 = Strings.InStr((int)L, strNAT, strLookForA, CompareMethod.Text);
                    }

                    // The slice stops one character before the line break. For example, k1 = 20
                    // and L = 5 take the 14 characters at positions 5 to 18 and leave out position
                    // 19. If that left-out character is 'Z', it is appended again below.
                    k = k1 - L - 1;
                    strLS = Strings.Mid(strNAT, (int)L, (int)k);

                    // Her i tilfælde af at der er mangler i datoerne.
                    if ((strLS.IndexOf("INCLUSIVE" + Constants.vbCrLf) < 0))
                    {
                        // Every INCLUSIVE gets a line break after it, but only when none of them
                        // is already followed by one.
                        strLS = strLS.Replace("INCLUSIVE", "INCLUSIVE" + Constants.vbCrLf);
                    }

                    if ((!strLS.ToUpperInvariant().EndsWith("Z")) && (strNAT.Substring((int)((L + k - 1)), 1).ToUpperInvariant() == "Z"))
                    {
                        strLS += "Z" + Constants.vbCrLf;
                    }
                }
                else
                {
                    strTmp = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + strLookFor;
                    throw new Exception(
                        $"{"clsNATFile.LoadNATHeader"}{Constants.vbCrLf}{strTmp}");
                }

                // Part is the first character after 'NAT-'.
                Part = Strings.Left(strLS, 1);

                strLookFor = Constants.vbCrLf;
                mc = Regex.Matches(strLS, strLookFor);
                if (mc.Count > 0)
                {
                    // Everything up to and including the first line break is dropped, so strLS
                    // starts at the second header line.
                    L = mc[0].Index + mc[0].Length + 1;
                    strLS = Strings.Mid(strLS, (int)L);
                }
                else
                {
                    strTmp = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + strLookFor;
                    throw new Exception(
                        $"{"clsNATFile.LoadNATHeader"}{Constants.vbCrLf}{strTmp}");
                }

                // Check at der ikke er mere en 3+space foran månedens navn
                strLS = CheckMonth(strLS);

                // Each four-digit time ending in Z marks a date-time. The first is ValidFrom and
                // the second is ValidTo, and fewer than two matches is an error.
                strLookFor = "\\d{4}Z";
                mc = Regex.Matches(strLS, strLookFor);
                if (mc.Count > 0)
                {
                    // The 12 characters ending at the Z are taken: the 7 before the digits plus
                    // 'HHMMZ', for example '05 JAN/1130Z'. Mid starts at Index - 7 in 1-based
                    // terms, which is 8 characters before the digits, and Right drops that extra
                    // one. When fewer than eight characters precede the digits, the slice starts
                    // at the beginning instead.
                    L = mc[0].Index - 7;
                    string strDateTime;
                    if (L <= 0)
                    {
                        strDateTime = Strings.Mid(strLS, 1, (int)((13 + L)));
                    }
                    else
                    {
                        strDateTime = Strings.Right(Strings.Mid(strLS, (int)L, 13), 12);
                    }

                    ValidFrom = NatDate(strDateTime);
                }
                else
                {
                    strTmp = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + strLookFor;
                    throw new Exception(
                        $"{"clsNATFile.LoadNATHeader"}{Constants.vbCrLf}{strTmp}");
                }

                if (mc.Count > 1)
                {
                    L = mc[1].Index - 7;
                    string strDateTime;
                    if (L <= 0)
                    {
                        strDateTime = Strings.Mid(strLS, 1, (int)((13 - L)));
                    }
                    else
                    {
                        strDateTime = Strings.Right(Strings.Mid(strLS, (int)L, 13), 12);
                    }

                    ValidTo = NatDate(strDateTime);
                }
                else
                {
                    strTmp = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + strLookFor + " 2 gange";
                    throw new Exception(
                        $"{"clsNATFile.LoadNATHeader"}{Constants.vbCrLf}{strTmp}");
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    $"{"clsNATFile.LoadNATHeader"}{Constants.vbCrLf}{ex.ToString()}");
            }
        }

        /// <summary>
        /// Parses "DD MON/HHMMZ" or "MON DD/HHMMZ", or either with a space for the "/". The year is
        /// chosen so that the date falls within about 200 days of today.
        /// </summary>
        private DateTime NatDate(string strDate)
        {
            string strDateF;
            DateTime RetDate = new DateTime();
            string strHrMin = null;
            string strMonth;
            int iYear, iMonth;
            int iDay = 0;
            try
            {
                strDateF = strDate.ToUpperInvariant().Trim();
                // The text before the first space is either a day number in 'DD MON' form or the
                // month in 'MON DD' form. In the first case, the month is the three letters after
                // the space.
                int iDelPos = strDateF.IndexOf(" ");

                strMonth = Strings.Left(strDateF, iDelPos).Trim();
                if (Information.IsNumeric(strMonth))
                {
                    iDay = Conversions.ToInteger(strMonth);
                    strMonth = Strings.Mid(strDateF, iDelPos + 2, 3);
                }
                switch (strMonth ?? "")
                {
                    case "JAN":
                        {
                            iMonth = 1;
                            break;
                        }

                    case "FEB":
                        {
                            iMonth = 2;
                            break;
                        }

                    case "MAR":
                        {
                            iMonth = 3;
                            break;
                        }

                    case "APR":
                        {
                            iMonth = 4;
                            break;
                        }

                    case "MAY":
                        {
                            iMonth = 5;
                            break;
                        }

                    case "JUN":
                        {
                            iMonth = 6;
                            break;
                        }

                    case "JUL":
                        {
                            iMonth = 7;
                            break;
                        }

                    case "AUG":
                        {
                            iMonth = 8;
                            break;
                        }

                    case "SEP":
                        {
                            iMonth = 9;
                            break;
                        }

                    case "OCT":
                        {
                            iMonth = 10;
                            break;
                        }

                    case "NOV":
                        {
                            iMonth = 11;
                            break;
                        }

                    case "DEC":
                        {
                            iMonth = 12;
                            break;
                        }

                    default:
                        {
                            iMonth = 0;
                            break;
                        }
                }

                // Removing the first three characters drops the month in 'MON DD/HHMMZ' form, but
                // drops a two-digit day and its space in 'DD MON/HHMMZ' form, where the day is
                // already known. For example, '05 JAN/1130Z' leaves 'JAN/1130Z', and 'JAN
                // 05/1130Z' leaves '05/1130Z'.
                if (iMonth > 0)
                {
                    // Slet 3 betegnelser for måneden og afhugning
                    strDateF = Strings.Mid(strDateF, 4);
                    strDateF = strDateF.Trim();
                }
                else
                {
                    throw new Exception("NatDate - Måned = 0. Hvad skal der så ske?");
                }

                // The time is split off at the '/' or, failing that, at the last space, so
                // '05/1130Z' gives strDateF '05' and strHrMin '/1130Z'.
                if (strDateF.EndsWith("Z"))
                {
                    int iDel = strDateF.IndexOf("/");
                    if (iDel < 0)
                    {
                        iDel = strDateF.LastIndexOf(" ");
                    }
                    if ((iDel > 0))
                    {
                        // strHrMin keeps the leading "/" (or space), which is removed again below.
                        strHrMin = strDateF.Substring(iDel);
                        strDateF = Strings.Left(strDateF, iDel);
                    }
                }

                // In 'MON DD' form the day comes from the leading number of what is left. Val
                // yields 0 for non-numeric text.
                if ((iDay == 0))
                {
                    iDay = (int)Math.Round(Conversion.Val(strDateF.Split(' ')[0]));
                }

                // With a day above 31 no date is built, and RetDate keeps DateTime's default
                // value.
                if ((iDay <= 31))
                {
                    // The year is the current year of the thread culture's calendar, minus one for
                    // 1 January.
                    iYear = Thread.CurrentThread.CurrentCulture.Calendar.GetYear(DateTime.Now);
                    if ((iDay == 1 & iMonth == 1))
                    {
                        iYear -= 1;
                    }

                    RetDate = DateAndTime.DateSerial(iYear, iMonth, iDay);

                    long DiffDays = DateAndTime.DateDiff(DateInterval.Day, DateTime.Now, RetDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                    // A date more than 200 days in the past moves forward a year, and once more if
                    // it is still too far back. A date more than 200 days ahead moves back a year.
                    // The second forward step covers the 1 January rule: on 31 December, '1 JAN'
                    // starts about 729 days back, and two additions land on the next day.
                    if ((DiffDays < -200))
                    {
                        RetDate = RetDate.AddYears(1);
                        if (DateAndTime.DateDiff(DateInterval.Day, DateTime.Now, RetDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < -200L)
                        {
                            RetDate = RetDate.AddYears(1);
                        }
                    }
                    else if ((DiffDays > 200))
                    {
                        RetDate = RetDate.AddYears(-1);
                    }
                }

                if (Information.IsDate(RetDate))
                {
                    // The separator is removed, then the first two digits are hours and the next
                    // two are minutes, so '/1130Z' adds 11 hours and 30 minutes. When the text did
                    // not end in Z, strHrMin is still null here and the call throws.
                    strHrMin = strHrMin.Remove(0, 1).Trim();
                    string strHr = Strings.Left(strHrMin, 2);
                    strHrMin = strHrMin.Remove(0, 2).Trim();
                    string strMin = Strings.Left(strHrMin, 2);

                    RetDate = DateAndTime.DateAdd(DateInterval.Hour, Conversions.ToInteger(strHr), RetDate);
                    RetDate = DateAndTime.DateAdd(DateInterval.Minute, Conversions.ToInteger(strMin), RetDate);
                }

                return RetDate;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Upper-cases the text and shortens full month names to three letters. SEPT is handled
        /// after SEPTEMBER, so both become SEP.
        /// </summary>
        private string CheckMonth(string strToCheck)
        {
            try
            {
                string strCheck = strToCheck;
                strCheck = strCheck.ToUpperInvariant().Replace("JANUARY", "JAN");
                strCheck = strCheck.ToUpperInvariant().Replace("FEBRUARY", "FEB");
                strCheck = strCheck.ToUpperInvariant().Replace("MARCH", "MAR");
                strCheck = strCheck.ToUpperInvariant().Replace("APRIL", "APR");
                strCheck = strCheck.ToUpperInvariant().Replace("JUNE", "JUN");
                strCheck = strCheck.ToUpperInvariant().Replace("JULY", "JUL");
                strCheck = strCheck.ToUpperInvariant().Replace("AUGUST", "AUG");
                strCheck = strCheck.ToUpperInvariant().Replace("SEPTEMBER", "SEP");
                strCheck = strCheck.ToUpperInvariant().Replace("SEPT", "SEP");
                strCheck = strCheck.ToUpperInvariant().Replace("OCTOBER", "OCT");
                strCheck = strCheck.ToUpperInvariant().Replace("NOVEMBER", "NOV");
                strCheck = strCheck.ToUpperInvariant().Replace("DECEMBER", "DEC");

                // Check af måned
                string repeatStr = @"[A-Z]{3} *\d+";
                // Any three capital letters that run straight into digits get a space inserted, so
                // 'JAN05' becomes 'JAN 05'. Replace changes every occurrence of that text, and the
                // pattern is not limited to month names.
                MatchCollection mc = Regex.Matches(strCheck, repeatStr);
                {
                    for (int i = 0, lastIndex = mc.Count - 1; i <= lastIndex; i++)
                    {
                        if (mc[i].Value.IndexOf(" ") < 0)
                        {
                            string strNew = mc[i].Value.Insert(3, " ");
                            strCheck = strCheck.Replace(mc[i].Value, strNew);
                        }
                    }
                }

                return strCheck;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
