/*
 * Reads a text file and splits it into chunks, each starting at an occurrence of "(TDM TRK"
 * matched regardless of case, turning each chunk into a clsAUSOTSData. A name with no backslash is
 * looked up in PPS2CBSettings.WXDir. A missing or empty file gives an empty list, not an error.
 * Pos records the current step, so any failure is rethrown with that step in its message.
 */
using SelnoTix.Legacy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PPSData
{
    public class clsAUSOTSFile
    {
        public List<SelnoTix.Legacy.NavItems.clsAUSOTSData> Load(string Filename)
        {
            string StrFullFile = string.Empty;
            string Str = string.Empty;
            SelnoTix.Legacy.NavItems.clsAUSOTSData NewData;
            List<SelnoTix.Legacy.NavItems.clsAUSOTSData> NewList = new List<SelnoTix.Legacy.NavItems.clsAUSOTSData>();
            string AUSOTSFileName;
            int StartPos = -1;
            int Len;
            string Pos = "";
            try
            {

                Pos = "Setting AUSOTSFileName";
                // Only a backslash marks the name as a path; any other name is combined with
                // WXDir.
                if (Filename.IndexOf("\\") < 0)
                {
                    AUSOTSFileName = System.IO.Path.Combine(PPS2CBSettings.WXDir, Filename);
                }
                else
                {
                    AUSOTSFileName = Filename;
                }
                Pos = "Loading AUSOTSFileName: " + AUSOTSFileName;
                if (System.IO.File.Exists(AUSOTSFileName))
                {
                    StrFullFile = System.IO.File.ReadAllText(AUSOTSFileName);
                }

                // A missing file leaves StrFullFile empty, so this returns the empty list instead
                // of throwing.
                if ((StrFullFile == null) || (String.IsNullOrEmpty(StrFullFile)))
                {
                    Pos = "AUSOTSFile is empty";
                    return NewList;
                }

                Pos = "Finding StartPos (TDM TRK)";
                // StartPos starts at -1, so the first search begins at index 0; the upper-cased
                // copy makes the marker match in any case.
                StartPos = StrFullFile.ToUpperInvariant().IndexOf("(TDM TRK", StartPos + 1);
                while (StartPos >= 0)
                {
                    Pos = "Finding Length";
                    // The chunk runs to the next marker; with none left, IndexOf gives -1 and Len
                    // goes negative, so the else branch takes the rest. Example: markers at 10 and
                    // 40 give Len 30 for the first chunk; for the one at 40, Len is -1 - 40 = -41.
                    Len = StrFullFile.ToUpperInvariant().IndexOf("(TDM TRK", StartPos + 1) - StartPos;
                    if (Len > 0)
                    {
                        Str = StrFullFile.Substring(StartPos, Len).Trim();
                    }
                    else
                    {
                        Str = StrFullFile.Substring(StartPos).Trim();
                    }

                    if ((!string.IsNullOrEmpty(Str.Trim())) & (Str.Length > 2))
                    {
                        Pos = "Creating New clsAUSOTSData from st (" + Str + ")";
                        NewData = new SelnoTix.Legacy.NavItems.clsAUSOTSData(Str);
                        Pos = "Adding AUSOTS to AUSOTSList";
                        NewList.Add(NewData);
                    }

                    // Searching from StartPos + 1 skips the marker just handled, so each marker is
                    // visited once and the loop ends when none remain.
                    StartPos = StrFullFile.ToUpperInvariant().IndexOf("(TDM TRK", StartPos + 1);
                }

                return NewList;
            }
            catch (Exception Ex)
            {
                // The message carries the step reached in Pos; the original exception stays as the
                // inner exception.
                throw new Exception("PPSData - clsAUSOTSFile" + "\r\n" + Pos, Ex);
            }
        }
    }
}
