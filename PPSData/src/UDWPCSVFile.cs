/*
 * Keeps user-defined waypoints in the first table of the CSV dataset held by the CSVFile base
 * class, and converts between those rows, clsUDWPData objects and map items. Saving loads the file
 * first if there is no dataset yet, rebuilds the table from the given list and writes it out, so
 * the file ends up holding exactly that list. Rows use fixed column positions: 1 id, 2 ICAO, 3
 * frequency, 4 and 5 latitude and longitude text, 6 variation, 7 type, 8 name, 9 not-in-use and 10
 * remark. Errors are rethrown as new Exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;

namespace PPSData
{
    public class UDWPCSVFile : CSVFile
    {
        public void saveCSV(System.IO.FileInfo FileName, List<clsUDWPData> UDWPList)
        {
            try
            {
                // Loading the file the first time gives the dataset its table and columns. Without
                // a dataset, the rebuild would fail at Tables[0].
                if (CSVDataset == null)
                {
                    loadCSV(FileName);
                }
                SetDataSet(GetCSVDatasetFromUDWPList(UDWPList));
                saveCSV(FileName);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        private DataSet GetCSVDatasetFromUDWPList(List<clsUDWPData> UDWPList)
        {
            try
            {
                // Existing rows are cleared first, so the saved table holds only the list that was
                // passed in.
                CSVDataset.Tables[0].Rows.Clear();
                foreach (clsUDWPData UDWP in UDWPList)
                {
                    AddUserNav(UDWP);
                }
                return CSVDataset;

            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public void AddUserNav(string ID, string FIR, double Freq, clsPosition Position, string Var, string Type, string Name, string NotInUse, string Remark)
        {
            try
            {
                // With no dataset loaded, the call adds nothing and raises no error.
                if (CSVDataset != null)
                {
                    DataRow NewDR = CSVDataset.Tables[0].NewRow();
                    NewDR[1] = ID;
                    NewDR[2] = FIR;
                    NewDR[3] = Freq;
                    //do not use global properties here, airac will not allow negative long values
                    string strPosition = Position.ToString(clsPosition.PositionFormats.format_3, clsPosition.PositionParts.LatLon_DegMin).Trim();
                    // The hemisphere letter moves to the front, followed by degrees:minutes, and
                    // the two digits at index 4 are turned into decimal minutes. For "503030N"
                    // this gives "N50:30.5": 30/60 is "0.5", and removing the first two characters
                    // leaves "5". Seconds of 00 give "0", which is kept, so the result ends in
                    // ".0". Seconds of 20 append "3333333".
                    string strLatitude = strPosition.Substring(strPosition.Length - 1);
                    strLatitude += strPosition.Substring(0, 2) + ":";
                    strLatitude += strPosition.Substring(2, 2) + ".";
                    string strLatSec = (Conversions.ToSingle(strPosition.Substring(4, 2)) / 60) + "";
                    if (strLatSec.Length > 2)
                    {
                        strLatSec = strLatSec.Remove(0, 2);
                    }
                    strLatitude += strLatSec;
                    NewDR[4] = strLatitude;

                    // Longitude uses three degree digits and reads seconds at index 5. "0083015E"
                    // becomes "E008:30.25", because 15/60 is 0.25.
                    string strLonPosition = Position.ToString(clsPosition.PositionFormats.format_3, clsPosition.PositionParts.LatLon_Seconds).Trim();
                    string strLongitude = strLonPosition.Substring(strLonPosition.Length - 1);
                    strLongitude += strLonPosition.Substring(0, 3) + ":";
                    strLongitude += strLonPosition.Substring(3, 2) + ".";
                    string strLonSec = (Conversions.ToSingle(strLonPosition.Substring(5, 2)) / 60) + "";
                    if (strLonSec.Length > 2)
                    {
                        strLonSec = strLonSec.Remove(0, 2);
                    }
                    strLongitude += strLonSec;
                    NewDR[5] = strLongitude;
                    NewDR[7] = Type;
                    NewDR[8] = Name;
                    NewDR[9] = NotInUse;
                    NewDR[10] = Remark;
                    //END do not use global properties here
                    NewDR[6] = Var;
                    CSVDataset.Tables[0].Rows.Add(NewDR);
                }
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public void AddUserNav(clsUDWP UDWP)
        {
            try
            {
                // This overload always writes the type "U". Column 2 gets the ICAO value, and
                // GetUDWPList reads that same column back into both ICAO and FIR.
                AddUserNav(UDWP.ID, UDWP.Icao, UDWP.Freq, UDWP.Position, UDWP.Var.ToString(), "U", UDWP.Name, "", "");
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public void AddUserNav(clsUDWPData UDWP)
        {
            try
            {
                AddUserNav(UDWP.ID, UDWP.ICAO, UDWP.Freq, UDWP.Position, UDWP.Var.ToString(), UDWP.Type, UDWP.Name, "", "");
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public List<clsUDWPData> GetUDWPList()
        {
            try
            {
                List<clsUDWPData> Result = new List<clsUDWPData>();
                // Returns an empty list when there is no dataset, no table or no rows. A variation
                // or frequency cell that cannot be converted throws, and the exception is
                // rethrown.
                if ((CSVDataset != null) && (CSVDataset.Tables.Count > 0) && (CSVDataset.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow NewDR in CSVDataset.Tables[0].Rows)
                    {
                        clsUDWPData NewUdwp = new clsUDWPData();
                        NewUdwp.ID = Conversions.ToString(NewDR[1]); // DR[1]
                        NewUdwp.ICAO = Conversions.ToString(NewDR[2]); // DR[2]
                        NewUdwp.FIR = Conversions.ToString(NewDR[2]); // DR[2]
                        // The position is rebuilt from the two text columns by clsPosition's
                        // string constructor.
                        clsPosition NewPosition = new clsPosition(NewDR[4].ToString(), NewDR[5].ToString());
                        NewUdwp.Position = NewPosition; // DR[4], DR[5]
                        NewUdwp.Name = Conversions.ToString(NewDR[8]); // DR[8]
                        NewUdwp.Type = Conversions.ToString(NewDR[7]); // DR[7]
                        NewUdwp.Var = Conversions.ToShort(NewDR[6]); // DR[6]
                        NewUdwp.Freq = Conversions.ToSingle(NewDR[3]); // DR[3]
                        Result.Add(NewUdwp);
                    }
                }
                return Result;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.ToString());
            }
        }

        public clsMapItem GetMapItem(clsUDWPData UDWPData)
        {
            try
            {
                clsMapItem Result = null;
                if ((UDWPData != null) && (UDWPData.Position != null))
                {
                    clsUDWP PositionItem = new clsUDWP(UDWPData.Position, UDWPData.ID);
                    // Math.Round sends halves to the even number, so a variation of 2.5 becomes 2
                    // and 3.5 becomes 4.
                    PositionItem.Var = (int)Math.Round(UDWPData.Var);
                    PositionItem.Name = UDWPData.Name;
                    PositionItem.Awy = UDWPData.Awy;
                    Result = new clsMapItem(PositionItem);
                }
                // Null data, or data without a position, gives null.
                return Result;
            }
            catch (Exception exception)
            {
                throw new Exception("PPSData - clsNAVData", exception);
            }
        }
    }
}
