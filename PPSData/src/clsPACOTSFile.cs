using System;
using System.IO;
using System.Collections.Generic;
using SelnoTix.Legacy;
using SelnoTix.Legacy.NavItems;

namespace PPSData
{
    /// <summary>
    /// PACOTS file object handler
    /// </summary>
    public class clsPACOTSFile
    {
        /// <summary>
        /// Splits a Pacific track file into blocks that start at "(TDM TRK" or "(TRACK ". Each
        /// block is turned into one track, and a block that fails to parse is reported and skipped.
        /// </summary>
        public List<clsPACOTSData> Load(string Filename)
        {
            string Data;
            string Lines = "";
            clsPACOTSData DataRow;

            List<clsPACOTSData> DataList = new List<clsPACOTSData>();

            // 'Midway-CSx/SFJ(TDM TRK) TMI 4350600/5250600 RPO4761* SERIAL 01/NR
            // 'Midway-SFJ/CSx  66  FL         OPINT            060528/070528   SERIAL 01/NR
            // (TDM TRK  3200600  0500600 EIDW  KSFO
            // LYNS  N4859.5   W06815.2
            // MYCHE N4841.2   W06750.2
            // PONCT N4753.9   W06658.5
            // RIC   N3737.4   W07742.0
            // ALLEN N3435.2   W07945.1
            // RBV   N3214.1   W08012.2
            // BTD   N3003.8   W08039.6
            // MIDAS N2604.9   W08304.9
            // RMG   N2403.0   W08338.0
            // KINGO N2012.0   W08546.0
            // IGGEY N1815.0   W08705.0
            // MAREY N1500.0   W08900.0
            // WILMS N1234.0   W09041.0
            // NORLA N1113.2   W09143.5
            // MARPI N0945.3   W09300.0
            // NUBER N0742.0   W09430.0
            // GUP   N0556.0   W09545.0
            // BIGPI N0449.0   W09624.5
            // PERIN N0245.0   W09730.3
            // BGR   N0040.0   W09845.0
            // LIMER S0145.1   W10002.8
            // MIRHO S0345.9   W10057.6
            // HEVEN S0546.7   W10152.9
            // HMR   S0754.6   W10253.5
            // JEGAR S0951.1   W10350.7
            // LPA   S1152.8   W10446.3
            // KATHA S1406.7   W10549.3
            // FRONT S1500.0   W10620.0
            // PANDO S1616.0   W10724.0
            // BEYER S1857.5   W10903.9
            // ARICA S1830.0   W10924.3
            // ARLUX S1835.5   W11017.9
            // DAREX S1843.8   W11116.9
            // COHAN S1848.0   W11226.3
            // JUTEX S1903.5   W11403.5
            // LDR  *S1947.4   W11453.6
            // MUBLE S2008.9   W11516.8
            // AMANA S2024.0   W11553.4
            // MOREY S2027.9   W11621.2
            // HIBAV S2028.0   W11651.2
            // REXAN S2020.8   W11716.7
            // CHILO S2005.1   W11739.2
            // BASEL S1943.8   W11805.4
            // PONSU S1923.8   W11830.7
            // LAK   S1907.6   W11854.7
            // CEXEN S1933.4   W11935.8
            // NUBAR S1948.6   W12007.3
            // DENUT S2000.9   W12037.9
            // VANEM S2022.8   W12112.9
            // SERTO S2032.4   W12155.2
            // SNN   S2042.9   W12238.3
            // ALIMY S2120.0   W12400.0
            // UP    S2200.0   W12500.0
            // ELOGA S2215.4   W12607.8
            // SRI   S2235.5   W12715.5
            // PEGGI S2322.3   W12822.3
            // THIRD S2326.0   W12900.0
            // COROM S2313.7  *W12942.0
            // MCS   S2312.9   W13044.9
            // VENUS S2332.0   W13202.4
            // AMIGA S2332.1   W13324.8
            // PPI   S2331.7   W13427.9
            // PINEY S2446.4   W13809.9
            // BEALL S2433.9   W13913.9 ) 

            try
            {
                // Load data
                Data = File.ReadAllText(Path.Combine(PPS2CBSettings.WXDir, Filename));

                if (string.IsNullOrEmpty(Data) | Data is null)
                {
                    // An empty file returns null rather than an empty list, so callers must handle
                    // both.
                    return null;
                }

                // We need this to catch lines like
                // Midway-CSx/SFJ(TDM TRK) TMI 4350600/5250600 RPO4761* SERIAL 01/NR
                // (TRACK TDM 5350600  0700600   KORD KCHS
                string TrackA = "(TDM TRK";
                string TrackB = "(TRACK ";
                int Pos = Data.ToUpperInvariant().IndexOf(TrackA);
                int PosB = Data.ToUpperInvariant().IndexOf(TrackB);
                // TrackA is set to whichever marker appears first, and TrackB holds the other one
                // as a fallback.
                if (PosB >= 0 && PosB < Pos)
                {
                    Pos = PosB;
                    string tmp = TrackA;
                    TrackA = TrackB;
                    TrackB = tmp;
                }

                // Covers a file that uses only the "(TRACK " marker, where IndexOf for "(TDM TRK"
                // returns -1.
                if (Pos < 0 && PosB >= 0)
                {
                    Pos = PosB;
                }

                while (Pos >= 0)
                {
                    // The block runs from the current marker up to the next marker of the same
                    // kind.
                    int strPos = Data.ToUpperInvariant().IndexOf(TrackA, Pos + 1) - Pos;
                    if (strPos > 0)
                    {
                        Lines = Data.Substring(Pos, strPos).Trim();
                    }
                    else
                    {
                        // If no further marker of the current kind exists, the search switches
                        // permanently to the other marker.
                        TrackA = TrackB;
                        strPos = Data.ToUpperInvariant().IndexOf(TrackA, Pos + 1) - Pos;
                        if (strPos > 0)
                        {
                            Lines = Data.Substring(Pos, strPos).Trim();
                        }
                        else
                        {
                            // if strPos = 0, we have probably reached the end of the input file, where we will find the remaining text of the last track
                            // or we have a non matching track description, where we will find (TDM TRK BBBBBBB NNNNNNN XXXX YYYY and then crash
                            Lines = Data.Substring(Pos).Trim();
                        }
                    }

                    if (!string.IsNullOrEmpty(Lines.Trim()) == true & Lines.Length > 2)
                    {
                        try
                        {
                            DataRow = new clsPACOTSData(Lines);
                            DataList.Add(DataRow);
                        }
                        catch (Exception ex)
                        {
                            ErrorHandler.ErrorHandler.CatchError("Error loading PACOTS track" + Environment.NewLine + ex);
                        }
                    }

                    // obtain the next data string
                    PosB = Data.ToUpperInvariant().IndexOf(TrackA, Pos + 1);
                    if (PosB < 0)
                    {
                        TrackA = TrackB;
                        PosB = Data.ToUpperInvariant().IndexOf(TrackA, Pos + 1);
                    }

                    Pos = PosB;
                }

                return DataList;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsPACOTSFile", ex);
            }
        }
    }
}
