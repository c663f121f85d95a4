/*
 * Reads an AUSOTS text file given by full path and splits it into one clsAUSOTSData per block.
 * Each block starts at '(TDM TRK' and runs to the next such marker or to the end of the file.
 * strLS records the current step, so a failure is rethrown with that step appended to the message.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SelnoTix.Legacy.NavItems;

namespace WebAutorouteGenerator
{
    public class clsAUSOTSFile
    {
        public List<clsAUSOTSData> Load(string Filename)
        {
            List<clsAUSOTSData> AusotsList = new List<clsAUSOTSData>();
            string strLS = "";

            try
            {
                strLS = "Setting AUSOTSFileName";

                string filename = Filename;
                if ((filename.IndexOf("\\", StringComparison.Ordinal) < 0))
                {
                    // Hvis der ikke er nogen \ så er det kun filnavnet der er angivet og det er ikke tilstrækkeligt.
                    throw new Exception("Error in AUSOTS filename - the filename must be the full path to the AUSOTS file.");
                }

                strLS = "Loading AUSOTSFileName: " + filename;
                string strFile = null;
                if (File.Exists(filename))
                {
                    strFile = File.ReadAllText(filename);
                }

                // A missing or empty file gives an empty list rather than an error.
                if ((strFile == null) || (string.IsNullOrEmpty(strFile)))
                {
                    strLS = "AUSOTSFile is empty";
                    return AusotsList;
                }
                else
                {
                    strLS = "Finding StartPos (TDM TRK)";
                    string ausotsData;
                    // The marker is searched for in an upper-cased copy, so any letter case
                    // matches.
                    int InStrPos = strFile.ToUpperInvariant().IndexOf("(TDM TRK", StringComparison.Ordinal);
                    while (InStrPos >= 0)
                    {
                        strLS = "Finding Length";
                        // When no later marker exists, IndexOf returns -1, Len goes negative and
                        // the block takes the rest of the file. For example, markers at 0 and 120
                        // give a first block of 120 characters.
                        int Len = strFile.ToUpperInvariant().IndexOf("(TDM TRK", InStrPos + 1, StringComparison.Ordinal) - InStrPos;
                        if (Len > 0)
                        {
                            ausotsData = strFile.Substring(InStrPos, Len).Trim();
                        }
                        else
                        {
                            ausotsData = strFile.Substring(InStrPos).Trim();
                        }

                        // Blocks of two characters or fewer after trimming are skipped.
                        if (!(string.IsNullOrEmpty(ausotsData.Trim()) | (ausotsData.Length <= 2)))
                        {
                            strLS = "Creating New clsAUSOTSData from st (" + ausotsData + ")";
                            clsAUSOTSData ausotsRecord = new clsAUSOTSData(ausotsData);
                            strLS = "Adding AUSOTS to AUSOTSList";
                            AusotsList.Add(ausotsRecord);
                        }
                        // Searching from InStrPos + 1 moves past the current marker, so the loop
                        // ends once no further marker is found.
                        InStrPos = strFile.ToUpperInvariant().IndexOf("(TDM TRK", InStrPos + 1);
                    }
                }
                return AusotsList;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAUSOTSFile" + "\r\n" + strLS, ex);
            }
        }
    }
}
