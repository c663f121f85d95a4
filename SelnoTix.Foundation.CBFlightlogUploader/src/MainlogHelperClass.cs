/*
 * Extracts a named value from main log text split into CRLF-separated lines, returning an empty
 * string when the name is not found. A line starting with "@@", the name and a space gives a
 * single-line value. Failing that, the lines between the first line containing "@@START" plus the
 * name and the next "@@END" line form a block. Any exception is wrapped in
 * CBFlightUploadException.
 */
using System;
using Microsoft.VisualBasic;
using SelnoTix.Foundation.BeldeZa;

public class MainlogHelperClass
{
        public static string GetSnabelValueFromMainlog(string SnabelValue, string Mainlog)
        {
            try
            {
                string[] sArray;
            
                sArray = Strings.Split(Mainlog, Constants.vbCrLf, -1, CompareMethod.Binary);

                // For name "ETD" the prefix is "@@ETD ", so the line "@@ETD 1405" yields "1405".
                SnabelValue = "@@" + SnabelValue + " ";

                for (int i = 0; i <= sArray.Length - 1; i++)
                {
               
                if ((Strings.Mid(sArray[i], 1, SnabelValue.Length) ?? "") == (SnabelValue ?? ""))
                {
                        return Strings.Replace(sArray[i], SnabelValue, "", 1, -1, CompareMethod.Binary);
                    }
                

                }

                // "@@ETD " becomes "@@STARTETD" once the trailing space is trimmed, and it is
                // matched anywhere in a line.
                SnabelValue = SnabelValue.Replace("@@", "@@START").Trim();
                for (int i = 0; i <= sArray.Length - 1; i++)
                {
                if (sArray[i].Contains(SnabelValue))
                {
                    string ussr = "";

                    // A start marker with no later @@END line runs past the array end, and that
                    // error is rethrown as CBFlightUploadException.
                    while (sArray[i + 1].Contains("@@END") == false)
                    {
                    ussr = ussr + sArray[i + 1];
                        i = i + 1;
                    if (sArray[i + 1].Contains("@@END") == false)
                        {
                            ussr = ussr + Constants.vbCrLf;
                        }
                }

                return ussr;
                }

                }

                return "";
            }
            catch (Exception ex)
            {

            throw new CBFlightUploadException("Error Extracting SnabelValue from Mainlog", ex);
            }
    }
}
