/*
 * Loads per-user map items and SIDSTAR closure records for the map. LoadUDWP never returns null
 * and substitutes an empty list for a missing or empty result. LoadSIDSTARAvlb keeps only the
 * records whose airport is the departure or destination airport. Both methods wrap any failure in
 * a new exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Types;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy.NavItems;


namespace PPSData.FastroutingData
{
    public class FileData
    {
        public static List<clsMapItem> LoadUDWP(IUser User)
        {
            try
            {

                var Curves = new clsUDWPCSV(User);
                var returnVal =  Curves.LoadMapItems();

                // A null or empty result becomes a fresh empty list.
                if(returnVal == null || returnVal.Count == 0)
                {
                    return new List<clsMapItem>();
                }
                return returnVal;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
        }

        public static List<clsSIDSTARClosure> LoadSIDSTARAvlb(IUser User, clsAPT ADEP, clsAPT DEST)

        {

            var csSIDSTAR = new List<clsSIDSTARClosure>();
            try
            {
                
                var SIDSTARClosureRecs = new clsSIDSTARAvlbFile(User).Load(Enums.NAVLoadMethod.CSV);
                foreach (var csSID in SIDSTARClosureRecs)
                {
                    csSID.AptId = csSID.AptId.ToUpperInvariant();
                    csSID.SIDSTARId = csSID.SIDSTARId;
                    csSID.PtId = csSID.PtId;
                    // Only the record side is upper-cased, so ADEP.Id and DEST.Id match only if
                    // they are already upper case. A null id compares as an empty string.
                    if ((csSID.AptId.ToUpperInvariant() ?? "") == (ADEP.Id ?? "") || (csSID.AptId.ToUpperInvariant() ?? "") == (DEST.Id ?? ""))
                    {
                        // Only kept records have FromToAPT upper-cased.
                        csSID.FromToAPT = csSID.FromToAPT.ToUpperInvariant();
                        csSIDSTAR.Add(csSID);
                    }
                }

            }

            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }
            return csSIDSTAR;

        }
    }

}
