/*
 * Reads a NAT track message text file into a list of clsNATData rows and, along the way, takes the
 * message's validity window into ValidFrom and ValidTo. Load resolves the path, reads the whole
 * text and passes it to LoadNATHeader, ignoring any failure there. It then walks the text line by
 * line, turning letter-plus-space lines into rows and NAR lines into extra rows that are attached
 * to the latest row. LoadNATHeader cuts out the header block, normalises month names through
 * CheckMonth, finds the two HHMMZ time groups and turns the text around each one into a DateTime
 * with NatDate. ValidFrom and ValidTo are instance state, so they hold whatever the last
 * successful assignment set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using SelnoTix.Legacy;
using SelnoTix.Legacy.NavItems;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
    public class clsNATFile
    {
        /// <summary>
        /// Returns an empty list, not null, when the file does not exist or is empty. Any exception
        /// on the way, including one from a row constructor, is rethrown wrapped with the cause
        /// kept as InnerException.
        /// </summary>
        public List<clsNATData> Load(string Filename)
        {
            string Data = null;
            string Lines;
            // Latest row started by a letter line. NAR lines are attached to it, and it stays null
            // until the first such line.
            clsNATData DataRow = null;
            List<clsNATData> DataList = new List<clsNATData>();

            try
            {
                // 'Load data

                // check if Filename is really the name and not the absolute path
                string WXFileName;
                // A name without a backslash is taken as relative to the configured WX folder.
                // Anything containing one is used as given, so only Windows-style separators mark
                // a path.
                if (Filename.IndexOf("\\") < 0)
                {
                    WXFileName = Path.Combine(PPS2CBSettings.WXDir, Filename);
                }
                else
                {
                    WXFileName = Filename;
                }

                // load the file
                if (File.Exists(WXFileName))
                {
                    Data = File.ReadAllText(WXFileName);
                }

                // Only non-empty text is parsed. An absent file leaves Data null, and the method
                // falls through to return the empty list.
                if (Data is object && !string.IsNullOrEmpty(Data))
                {

                    // 'Load header data
                    try
                    {
                        // bad data can throw an error here
                        LoadNATHeader(Data);
                    }
                    catch
                    {
                    }

                    // Header failures were swallowed above, so a file with a broken header still
                    // yields its rows while ValidFrom and ValidTo keep their earlier values.
                    using (var reader = new StringReader(Data))
                    {
                        // loop over input to split the data lines
                        Lines = reader.ReadLine();
                        // Each line is classified on its own; the only thing carried from one line
                        // to the next is DataRow.
                        while (Lines != null)
                        {
                            // Blank lines and lines of two characters or fewer are skipped. The
                            // length check also guarantees that the two single-character
                            // substrings read next exist; an ASCII capital A to Z followed by a
                            // space starts a new row.
                            if (!string.IsNullOrEmpty(Lines.Trim()) & Lines.Length > 2)
                            {
                                // check if Address in Line (Line corresponds to a DataRow)
                                if (Strings.Asc(Lines.Substring(0, 1)) >= 65 & Strings.Asc(Lines.Substring(0, 1)) <= 90 & Strings.Asc(Lines.Substring(1, 1)) == 32)
                                {
                                    // start next NAT data object
                                    DataRow = new clsNATData(Lines);
                                    DataList.Add(DataRow);
                                }
                                else if (Lines.StartsWith("NAR ") | Lines.StartsWith("NAR-"))
                                {
                                    // parse the NAR list to individual Natdatalines, and add them to the list
                                    var NARData = new clsNATNARData(Lines);
                                    // Every entry the NAR parser produced goes into the main list
                                    // in order, so DataList mixes track rows and NAR-derived rows.
                                    foreach (clsNATData tmpDataList in NARData.NATList)
                                        DataList.Add(tmpDataList);

                                    // add the narlist to previous waypoint inside that structure, so that no info is lost
                                    if (DataRow is object)
                                    {
                                        // A NAR line before any track line still adds its rows but
                                        // is attached to nothing. A later NAR line replaces an
                                        // earlier one on the same row.
                                        DataRow.NATNAR = NARData;
                                    }
                                }
                            }
                            // obtain the next data string
                            Lines = reader.ReadLine();
                        }
                    }
                }

                return DataList;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsNATFile", ex);
            }
        }

        /// <summary>
        /// Text from the first "NAT-" to the end of the message, set by LoadNATHeader.
        /// </summary>
        private string Body;
        /// <summary>
        /// First character of the header excerpt, set by LoadNATHeader.
        /// </summary>
        private string Part;
        /// <summary>
        /// Set from the first HHMMZ group in the header, and keeps its default until a header parse
        /// reaches that point.
        /// </summary>
        public DateTime ValidFrom;
        /// <summary>
        /// Set from the second HHMMZ group. A header with fewer than two such groups throws before
        /// this is assigned.
        /// </summary>
        public DateTime ValidTo;

        /// <summary>
        /// Returns true on success and otherwise throws. Every failure, including those raised here
        /// on purpose, is rewrapped as a new exception whose message is the method name plus the
        /// full text of the cause.
        /// </summary>
        public bool LoadNATHeader(string strNAT)
        {
            // 'Gültigkeitszeiträume aus NAT-Header auslesen und festlegen
            try
            {
                string regex;
                string strRemainderNAT;
                string dtstring;
                MatchCollection m;
                long loc1;
                long loc2;
                long length;
                string strMessage;

                // NAT- is found
                regex = "NAT-";
                // Only the first match is used, so a later "NAT-" in the text has no effect.
                m = Regex.Matches(strNAT, regex);

                // check whether the doc is a valid NAT
                if (m.Count > 0)
                {
                    // obtaint the Body content of the NAT document (e.g. A/S/O/L/M)
                    loc1 = m[0].Index + 1;
                    // Mid counts from 1, so adding 1 to the 0-based index makes Body start at the
                    // N of "NAT-".
                    Body = Strings.Mid(strNAT, (int)loc1);

                    // determine the location of the first valid date in the body of the doc
                    loc1 = m[0].Index + m[0].Length + 1;

                    // PART encapsulation is not always correct - fixed if needed
                    regex = "\r\nPART";
                    // InStr returns the 1-based position of the CR that starts CRLF plus PART,
                    // matched case-insensitively, or 0 when absent, in which case the AMENDMENT
                    // marker is tried.
                    loc2 = Strings.InStr((int)loc1, strNAT, regex, CompareMethod.Text);
                    // If neither marker is found, loc2 stays 0, the computed length is negative
                    // and the Mid call throws, which ends in the catch at the bottom.
                    if (loc2 == 0L)
                    {
                        regex = "\r\nAMENDMENT";
                        loc2 = Strings.InStr((int)loc1, strNAT, regex, CompareMethod.Text);
                    }

                    // check the length of the string
                    length = loc2 - loc1 - 1L;

                    // add a carriage-return if a letter is on the following line
                    strRemainderNAT = Strings.Mid(strNAT, (int)loc1, (int)length);
                    // The search is case-sensitive. When no INCLUSIVE is already followed by CRLF,
                    // every INCLUSIVE gets one, so what follows it starts a new line.
                    if (strRemainderNAT.IndexOf("INCLUSIVE" + Constants.vbCrLf) < 0)
                    {
                        strRemainderNAT = strRemainderNAT.Replace("INCLUSIVE", "INCLUSIVE" + Constants.vbCrLf);
                    }

                    // add the trailing Z if it was cut off
                    if (!strRemainderNAT.ToUpperInvariant().EndsWith("Z") && strNAT.Substring((int)(loc1 + length - 1L), 1).ToUpperInvariant() == "Z")
                    {
                        // The character tested above is the one just past the excerpt, at 1-based
                        // position loc1 + length. With "NAT-" at index 0 and the marker's CR at
                        // position 40, loc1 is 5 and length is 34, so the excerpt covers positions
                        // 5 to 38 and position 39 is tested. If that is a Z, a Z and a line break
                        // are appended.
                        strRemainderNAT += "Z" + Constants.vbCrLf;
                    }
                }
                else
                {
                    // regex still holds "NAT-" here, so the message names that pattern.
                    strMessage = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + regex;
                    throw new Exception($"clsNATFile.LoadNATHeader{Constants.vbCrLf}{strMessage}");
                }

                // take in the part identifier (e.g. A)
                Part = Strings.Left(strRemainderNAT, 1);

                // remove the part ident and whitespaces
                regex = "\r\n";
                // Part has already been taken from the excerpt's first character. Everything up to
                // and including the first CRLF is now dropped, so the date search starts on the
                // excerpt's second line; the +1 turns the index into Mid's 1-based start.
                m = Regex.Matches(strRemainderNAT, regex);
                if (m.Count > 0)
                {
                    loc1 = m[0].Index + m[0].Length + 1;
                    strRemainderNAT = Strings.Mid(strRemainderNAT, (int)loc1);
                }
                else
                {
                    strMessage = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + regex;
                    throw new Exception($"clsNATFile.LoadNATHeader{Constants.vbCrLf}{strMessage}");
                }

                // Replace written out month with MMM format
                strRemainderNAT = CheckMonth(strRemainderNAT);

                // 'locate the validity dates
                regex = @"\d{4}Z";
                // CheckMonth has uppercased the text. Each HHMMZ group marks a time, and the 7
                // characters before it are taken as day and month, as in "DEC 15/1130Z" or "15 DEC
                // 1130Z".
                m = Regex.Matches(strRemainderNAT, regex);
                if (m.Count > 0)
                {
                    // loc1 is a 1-based start 6 characters before the match. Mid takes 13 and
                    // Right keeps 12, giving the 7 characters before the match plus the
                    // 5-character group. With the match at index 20, loc1 is 13, Mid covers
                    // indexes 12 to 24 and Right keeps 13 to 24.
                    loc1 = m[0].Index - 7;
                    if (loc1 <= 0L)
                    {
                        // Near the start of the text the window is clipped at position 1 and can
                        // run one character past the Z. A match at index 7 gives loc1 0 and the
                        // first 13 characters; NatDate's Trim removes the extra character when it
                        // is whitespace or a line break.
                        dtstring = Strings.Mid(strRemainderNAT, 1, (int)(13L + loc1));
                    }
                    else
                    {
                        dtstring = Strings.Right(Strings.Mid(strRemainderNAT, (int)loc1, 13), 12);
                    }

                    // ValidFrom is assigned before the second group is checked. A header with only
                    // one group therefore updates ValidFrom and then throws with ValidTo
                    // unchanged.
                    ValidFrom = NatDate(dtstring);
                }
                else
                {
                    strMessage = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + regex;
                    throw new Exception($"clsNATFile.LoadNATHeader{Constants.vbCrLf}{strMessage}");
                }

                if (m.Count > 1)
                {
                    // Same 12-character window, built around the second match.
                    loc1 = m[1].Index - 7;
                    if (loc1 <= 0L)
                    {
                        dtstring = Strings.Mid(strRemainderNAT, 1, (int)(13L - loc1));
                    }
                    else
                    {
                        dtstring = Strings.Right(Strings.Mid(strRemainderNAT, (int)loc1, 13), 12);
                    }

                    ValidTo = NatDate(dtstring);
                }
                else
                {
                    strMessage = "Ikke en gyldig NAT. Filen skal indeholde følgende syntax: " + regex + " 2 gange";
                    throw new Exception($"clsNATFile.LoadNATHeader{Constants.vbCrLf}{strMessage}");
                }

                return true;
            }
            catch (Exception ex)
            {
                // Wrapping uses ex.ToString(), so the text of each nested level piles up in one
                // message, with no InnerException set.
                throw new Exception($"clsNATFile.LoadNATHeader{Constants.vbCrLf}{ex.ToString()}");
            }
        }

        /// <summary>
        /// Turns a short day, month and time text into a DateTime, choosing the year relative to
        /// now. Day and month may come in either order, and the time is split off at a slash or at
        /// the last space.
        /// </summary>
        private DateTime NatDate(string strDate)
        {
            string tmpString;
            DateTime natDate = default;
            string tmpStrng = string.Empty;
            string strMonth;
            int m;
            int Day2 = 0;
            try
            {
                // strInput = "AUG 15 1030Z"
                // strInput = "15 JUL 1030Z"
                tmpString = strDate.ToUpperInvariant().Trim();

                // 'get position of the first space
                int pos = tmpString.IndexOf(" ");

                // 'take the items to match the format for Datetime.
                strMonth = Strings.Left(tmpString, pos).Trim();
                // A numeric first word means day-first input. For "15 JUL 1030Z", pos is 2, Day2
                // becomes 15 and the month is read from 1-based position 4, giving "JUL".
                if (Information.IsNumeric(strMonth) == true)
                {
                    Day2 = Conversions.ToInteger(strMonth);
                    strMonth = Strings.Mid(tmpString, pos + 2, 3);
                }

                switch (strMonth ?? "")
                {
                    case "JAN":
                        {
                            m = 1;
                            break;
                        }

                    case "FEB":
                        {
                            m = 2;
                            break;
                        }

                    case "MAR":
                        {
                            m = 3;
                            break;
                        }

                    case "APR":
                        {
                            m = 4;
                            break;
                        }

                    case "MAY":
                        {
                            m = 5;
                            break;
                        }

                    case "JUN":
                        {
                            m = 6;
                            break;
                        }

                    case "JUL":
                        {
                            m = 7;
                            break;
                        }

                    case "AUG":
                        {
                            m = 8;
                            break;
                        }

                    case "SEP":
                        {
                            m = 9;
                            break;
                        }

                    case "OCT":
                        {
                            m = 10;
                            break;
                        }

                    case "NOV":
                        {
                            m = 11;
                            break;
                        }

                    case "DEC":
                        {
                            m = 12;
                            break;
                        }

                    default:
                        {
                            m = 0;
                            break;
                        }
                }

                // A first word that is not one of the twelve three-letter abbreviations leaves m
                // at 0 and throws.
                if (m > 0)
                {
                    // Mid from position 4 drops the first three characters. "AUG 15 1030Z" becomes
                    // "15 1030Z", while day-first "15 JUL 1030Z" becomes "JUL 1030Z", which does
                    // no harm because Day2 is already set.
                    tmpString = Strings.Mid(tmpString, 4);
                    tmpString = tmpString.Trim();
                }
                else
                {
                    throw new Exception("NatDate - Måned = 0. Hvad skal der så ske?");
                }

                // 'split off the time part after the slash
                if (tmpString.EndsWith("Z"))
                {
                    // The time is split off at a "/", or else at the last space. The hour and minute
                    // parsing below reads tmpStrng from just after that separator.
                    int slash = tmpString.IndexOf("/");
                    if (slash < 0)
                    {
                        slash = tmpString.LastIndexOf(" ");
                    }
                    // tmpStrng keeps the separator itself, such as "/1130Z" or " 1030Z", and
                    // tmpString keeps the day text before it. A separator at index 0, or text not
                    // ending in Z, leaves tmpStrng empty.
                    if (slash > 0)
                    {
                        tmpStrng = tmpString.Substring(slash);
                        tmpString = Strings.Left(tmpString, slash);
                    }
                }

                // The day is read from this text only for month-first input.
                if (Day2 == 0)
                {
                    // Val reads the digits before the first space, so "15 1030Z" gives 15.
                    Day2 = (int)Math.Round(Conversion.Val(tmpString.Split(' ')[0]));
                }

                // 'check for correct day number (must be between 1 and 31)
                if (Day2 <= 31)
                {
                    // 'determine the year to use i jan, it is very possible, that it is the following year, but it is not always so...
                    int Year1;
                    // The starting year is the current year in the thread culture's calendar, and
                    // the shifts below move the date to within about 200 days of now. A day above
                    // 31 skips this block, and natDate stays the default DateTime.
                    Year1 = Thread.CurrentThread.CurrentCulture.Calendar.GetYear(DateTime.Now);
                    // 1 January starts one year lower, so it can fall far enough behind to need
                    // both of the year additions below.
                    if (Day2 == 1 & m == 1 == true)
                    {
                        Year1 -= 1;
                    }

                    natDate = DateAndTime.DateSerial(Year1, m, Day2);
                    // daysToGo is whole days from now to the candidate date. An early-January date
                    // read in late December of the same year comes out near -350, so a year is
                    // added. A late-December date read in early January comes out near +350, so a
                    // year is taken off.
                    long daysToGo = DateAndTime.DateDiff(DateInterval.Day, DateTime.Now, natDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                    if (daysToGo < -200L)
                    {
                        natDate = natDate.AddYears(1);
                        // A second year is added only when the first addition still leaves the
                        // date more than 200 days behind.
                        if (DateAndTime.DateDiff(DateInterval.Day, DateTime.Now, natDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) < -200L)
                        {
                            natDate = natDate.AddYears(1);
                        }
                    }
                    else if (daysToGo > 200L)
                    {
                        natDate = natDate.AddYears(-1);
                    }
                }

                // 'ad the hours
                if (Information.IsDate(natDate) == true)
                {
                    // tmpStrng still starts with its separator, so one character is dropped before
                    // reading two hour digits and then two minute digits; "/1130Z" gives 11 and
                    // 30. If no time was split off, tmpStrng is empty and Remove throws, which
                    // ends in the catch.
                    tmpStrng = tmpStrng.Remove(0, 1).Trim();
                    string strHr = Strings.Left(tmpStrng, 2);
                    tmpStrng = tmpStrng.Remove(0, 2).Trim();
                    string strMin = Strings.Left(tmpStrng, 2);
                    // Hours and minutes are added on top of midnight of the chosen date.
                    // Characters that are not digits make ToInteger throw.
                    natDate = DateAndTime.DateAdd(DateInterval.Hour, Conversions.ToInteger(strHr), natDate);
                    natDate = DateAndTime.DateAdd(DateInterval.Minute, Conversions.ToInteger(strMin), natDate);
                }

                return natDate;
            }
            catch (Exception ex)
            {
                // Rewraps with the full exception text, and LoadNATHeader wraps it once more.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces written out months with three lettered month notation.
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        private string CheckMonth(string strToCheck)
        {
            // sometime month is written out in full
            // e.g. December as opposed to DEC.
            try
            {
                // The first replacement uppercases the whole text, so everything returned is
                // uppercase, not only the month names.
                string tmpString = strToCheck;
                tmpString = tmpString.ToUpperInvariant().Replace("JANUARY", "JAN");
                tmpString = tmpString.ToUpperInvariant().Replace("FEBRUARY", "FEB");
                tmpString = tmpString.ToUpperInvariant().Replace("MARCH", "MAR");
                tmpString = tmpString.ToUpperInvariant().Replace("APRIL", "APR");
                // MAY needs no entry because its full name is already three letters.
                tmpString = tmpString.ToUpperInvariant().Replace("JUNE", "JUN");
                tmpString = tmpString.ToUpperInvariant().Replace("JULY", "JUL");
                tmpString = tmpString.ToUpperInvariant().Replace("AUGUST", "AUG");
                tmpString = tmpString.ToUpperInvariant().Replace("SEPTEMBER", "SEP");
                // SEPT is replaced after SEPTEMBER. In the other order, SEPTEMBER would become
                // SEPEMBER and no longer match.
                tmpString = tmpString.ToUpperInvariant().Replace("SEPT", "SEP");
                tmpString = tmpString.ToUpperInvariant().Replace("OCTOBER", "OCT");
                tmpString = tmpString.ToUpperInvariant().Replace("NOVEMBER", "NOV");
                tmpString = tmpString.ToUpperInvariant().Replace("DECEMBER", "DEC");
                // Any three capitals followed by optional spaces and digits match, not only month
                // names. A match with no space gets one after the third letter, so "DEC15" becomes
                // "DEC 15" and NatDate can find its first space.
                string testRegex = @"[A-Z]{3} *\d+";
                MatchCollection tmpMat = Regex.Matches(tmpString, testRegex);
                if (tmpMat.Count > 0)
                {
                    for (int i = 0, lastIndex = tmpMat.Count - 1; i <= lastIndex; i++)
                    {
                        if (tmpMat[i].Value.IndexOf(" ") < 0)
                        {
                            string tStamp = tmpMat[i].Value.Insert(3, " ");
                            // Replace changes every occurrence of the matched text, so repeats of
                            // the same value are all handled on their first match.
                            tmpString = tmpString.Replace(tmpMat[i].Value, tStamp);
                        }
                    }
                }

                return tmpString;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
