/*
 * Keeps a flight route as a one-table DataSet alongside a clsRouteObjects collection that is read
 * by the same row index. It also holds static flight-level and cruise-table lists. Callers create
 * the table with CreateRouteDataSet, append rows with AddToRouteDS and read columns back by
 * position. MakeFLLists must run before the flight-level lookups, which walk those lists in
 * ascending order. ResetCurrentCruiseTable walks the route backwards to choose a cruise table and
 * writes the result into CruiseTableHandler. Each method rethrows failures as a new Exception
 * carrying a short label and the original as InnerException.
 */
using System;
using System.Data;

using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.MapItems;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;
using SelnoTix.Legacy.NavItems;

namespace PPSData
{
    namespace FastroutingData
    {
        // Use of .NET DataSet to hold flight plan/route data
        public class RouteData
        {
            // Navigation points per cruise table
            public static Dictionary<string, List<string>> CruiseTableList = new Dictionary<string, List<string>>();
            // Standard FL list
            public static List<int> FLList = new List<int>();
            // RVSM
            public static List<int> FLListRVSM = new List<int>();
            // NON RVSM
            public static List<int> FLListNONRVSM = new List<int>();
            // NON RADIO
            public static List<int> FLListNONRADIO = new List<int>();
            // UK destinations
            public static List<int> FLListUK = new List<int>();
            // Metric cruise table (Z)
            public static List<int> FLListZZ = new List<int>();
            // VFR cruise altitudes
            public static List<int> FLListVFR = new List<int>();

            // Create RouteData (DataTable) dataset/object
            //   - Columns/properties:
            //     Awy: Airway identifier
            //     Point: Point identifier
            //     FL: Current flight level
            //     ATCFL: Nearest cruise FL from the cruise table
            //     Restriction: Restricted airspace indicator
            //     CruiseTable: Cruise table used for the flight leg's end point cruise altitude (i.e R, Z)                
            public static DataSet CreateRouteDataSet()
            {
                DataSet DS;
                DataTable DT = new DataTable();

                try
                {
                    DS = new DataSet();

                    // Column order is part of the contract. AddToRouteDS writes by position, and
                    // the getters read Awy at 0, Point at 1, FL at 2, ATCFL at 3, Restriction at 4
                    // and CruiseTable at 5, so inserting or reordering a column shifts every
                    // reader.
                    DT.Columns.Add("Awy", typeof(string));
                    DT.Columns.Add("Point", typeof(string));
                    DT.Columns.Add("FL", typeof(string));

                    // FL and ATCFL are stored as strings and become numbers only when read through
                    // Conversions.ToInteger. The Hidden mapping does not stop rows holding these
                    // values; they are read by index like the visible columns.
                    DT.Columns.Add("ATCFL", typeof(string)).ColumnMapping = MappingType.Hidden;
                    DT.Columns.Add("Restriction", typeof(int)).ColumnMapping = MappingType.Hidden;
                    DT.Columns.Add("CruiseTable", typeof(string)).ColumnMapping = MappingType.Hidden;

                    DS.Tables.Add(DT);

                    return DS;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - CreateRouteDataSet", ex);
                }
            }

            // Create Route Objects/Collection that contains objects of flight plan/route
            public static clsRouteObjects CreateRouteObjects()
            {
                try
                {
                    // The index-based lookups below assume that row i of the route dataset and
                    // Objects.Items[i] describe the same point.
                    return new clsRouteObjects();
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - CreateRouteObjects", ex);
                }
            }

            // Add given values to RouteDataSet
            //   - Argument Point is used to filter out attempts to add same point a second time to dataset
            public static void AddToRouteDS(DataSet DS, string Awy, string Point, string Flightlevel, string ATCFL, int Restriction, string CruiseTable)
            {
                DataRow DR;
                try
                {
                    // Extra row check to be sure that the added row does not contain Same ID as the previous
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        // Only a repeat of the immediately preceding point is skipped, and null
                        // and empty Point compare equal. Adding "ABC" right after a row with Point
                        // "ABC" returns without a row, while ABC, XYZ, ABC keeps all three.
                        if ((DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1][1].ToString() ?? "") == (Point ?? ""))
                        {
                            return;
                        }
                    }
                    
                    DR = DS.Tables[0].NewRow();

                    DR[0] = Awy;
                    DR[1] = Point;
                    DR[2] = Flightlevel;
                    DR[3] = ATCFL;
                    DR[4] = Restriction;
                    DR[5] = CruiseTable;
                                        
                    DS.Tables[0].Rows.Add(DR);
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - AddToRouteDS", ex);
                }
            }

            // Get index of the last place in RouteDataset (last added point to route)
            public static int GetLastRouteObjectIndex(DataSet RouteDataSet)
            {
                try
                {
                    // Returns -1 for an empty route.
                    return RouteDataSet.Tables[0].Rows.Count - 1;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetLastRouteObjectIndex", ex);
                }
            }

            // Get row count of RouteDataSet containing information on routing
            public static int GetRouteObjectsCount(DataSet RouteDataSet)
            {
                try
                {
                    return RouteDataSet.Tables[0].Rows.Count;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteObjectsCount", ex);
                }
            }

            // Get map item information from Route Objects collection using first/second/last/lastbutone as index
            public static clsMapItem GetRouteListItem(DataSet RouteDataSet, clsRouteObjects Objects, string PositionInList)
            {
                int PositionNo = 0;
                clsMapItem MI = null;

                try
                {
                    if (RouteDataSet is null)
                    {
                        MI = null;
                    }
                    else
                    {
                        // PositionInList is compared case-insensitively. Any other word leaves
                        // PositionNo at 0, so the first item is returned. A null PositionInList
                        // throws and is wrapped.
                        switch ((PositionInList.ToLower()))
                        {
                            case "first":
                                    {
                                        PositionNo = 0;
                                        break;
                                    }
                                
                            case "second":
                                    {
                                        PositionNo = 1;
                                        break;
                                    }
                                
                            case "last":
                                    {
                                        PositionNo = RouteDataSet.Tables[0].Rows.Count - 1;
                                        break;
                                    }
                                
                            case "lastbutone":
                                    {
                                        // Example: 5 rows gives index 3. With one row this gives
                                        // -1, and with none "last" and "lastbutone" give -1 and
                                        // -2. Negative values skip the lookup below, so the result
                                        // is null.
                                        PositionNo = RouteDataSet.Tables[0].Rows.Count - 2;
                                        break;
                                    }
                                
                        }

                        // Positions are counted on the dataset rows but looked up in Objects. The
                        // other overload returns null when Objects has no item at that index.
                        if (PositionNo >= 0)
                        {
                            MI = GetRouteListItem(Objects, PositionNo);
                        }
                        
                    }
                    
                    return MI;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteListItem", ex);
                }
            }

            // Get map item information from Route Objects collection with given index
            public static clsMapItem GetRouteListItem(clsRouteObjects Objects, int Index)
            {
                clsMapItem MI = null;

                try
                {
                    // A negative index or one past the end returns null instead of throwing.
                    // Because & does not short-circuit, Objects.Count() is evaluated even for a
                    // negative index.
                    if (Index >= 0 & Index <= (Objects.Count() - 1))
                    {
                        MI = Objects.Items[Index];
                    }
                    return MI;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteListItem", ex);
                }
            }

            // Delete specified row from RouteDataSet using that row's index
            public static void DeleteFromDSRoute(DataSet RouteDataSet, int Index)
            {
                try
                {
                    // Delete alone only marks a row that was already accepted; AcceptChanges then
                    // removes it. Rows.Count drops by one and later rows move down one index.
                    // AcceptChanges also commits every other pending row in the table. The
                    // matching entry in the route objects is not removed here.
                    RouteDataSet.Tables[0].Rows[Index].Delete();
                    RouteDataSet.Tables[0].AcceptChanges();
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - DeleteFromDSRoute", ex);
                }
            }

            // Get Flight Level (closest from ICAO flight level table) from RouteDataset using index
            public static int GetRouteATCFlightLevel(DataSet RouteDataSet, int Index)
            {
                try
                {
                    // Reads column 3 (ATCFL), stored as a string. An out-of-range index, or a
                    // value Conversions.ToInteger cannot convert, is rethrown wrapped.
                    return Conversions.ToInteger(RouteDataSet.Tables[0].Rows[Index][3]);
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteATCFlightLevel", ex);
                }
            }

            // Get Flight Level (based on rows parameter for flight levels, not necessarily from ICAO flight level table) from RouteDataset using index
            public static int GetRouteFlightLevel(DataSet RouteDataSet, int Index)
            {
                try
                {
                    // Same as above but for column 2 (FL), the level stored with the row rather
                    // than the cruise-table level.
                    return Conversions.ToInteger(RouteDataSet.Tables[0].Rows[Index][2]);
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteFlightLevel", ex);
                }
            }

            // Get airway information of flight leg from RouteDataset using index
            public static string GetRouteAirway(DataSet RouteDataSet, int Index)
            {
                try
                {
                    // Unlike GetRouteListAWY(DataSet, int), there is no range check here: an
                    // invalid index throws and is wrapped.
                    return RouteDataSet.Tables[0].Rows[Index][0].ToString();
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteAirway", ex);
                }
            }

            // Clear rows of RouteDataSet
            public static void ClearRouteDataSet(DataSet RouteDataSet)
            {
                try
                {
                    // Removes all rows but keeps the columns, so the dataset can be refilled with
                    // AddToRouteDS. The route objects are cleared separately by ClearRouteObjects.
                    RouteDataSet.Tables[0].Clear();
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - ClearRouteDataSet", ex);
                }
            }


            // Clear RouteObject collection
            public static void ClearRouteObjects(clsRouteObjects Objects)
            {
                try
                {
                    Objects.Clear();
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - ClearRouteObjects", ex);
                }
            }

            // Get PointID / NavId from RouteDataSet via index
            public static string GetRouteListName(DataSet RouteDataSet, int Index)
            {
                string Name = "";
                try
                {
                    // An index outside the rows returns an empty string rather than throwing.
                    if (Index >= 0 & Index < RouteDataSet.Tables[0].Rows.Count)
                    {
                        Name = Conversions.ToString(RouteDataSet.Tables[0].Rows[Index][1]);
                    }
                    return Name;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteListName", ex);
                }
            }

            // Get airway via position in list (first/last)
            public static string GetRouteListAWY(DataSet RouteDataSet, string PositionInList)
            {
                int PositionNo = 0;
                string returnVal = "";
                
                try
                {
                    // "first" and "last" are recognised in any case, and anything else falls back
                    // to index 0. On an empty route, "last" gives -1, which the int overload turns
                    // into an empty string.
                    string switchExpr = PositionInList.ToLower() ?? "";
                    switch (switchExpr)
                    {
                        case "first":
                            {
                                PositionNo = 0;
                                break;
                            }
                        case "last":
                            {
                                PositionNo = GetRouteObjectsCount(RouteDataSet) - 1;
                                break;
                            }
                    }

                    returnVal = GetRouteListAWY(RouteDataSet, PositionNo);
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteListAWY", ex);
                }
                return returnVal;
            }

            // Get airway from index RouteDataSet
            public static string GetRouteListAWY(DataSet RouteDataSet, int Index)
            {
                string Name = "";
                try
                {
                    if (Index >= 0 & Index < RouteDataSet.Tables[0].Rows.Count)
                    {
                        Name = Conversions.ToString(RouteDataSet.Tables[0].Rows[Index][0]);
                    }
                    return Name;
                }
                catch (Exception ex)
                {
                    throw new Exception("RouteData - GetRouteListAWY", ex);
                }
            }

            public static void MakeFLLists()
            {
                try
                {
                    // Each list is filled only while empty, so repeated calls add nothing; the
                    // lists are static and shared, with no locking here. Values must stay
                    // ascending, because GetNearestFlightlevelInCruiseTable and GetAltitudeMeters
                    // stop at the first larger entry.
                    if(!FLList.Any())
                    {
                        // Standard levels
                        FLList.AddRange(new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250, 260, 270, 280, 290, 310, 330, 350, 370, 390, 410, 430, 450, 470, 490, 510, 530, 550 });
                    }

                    // Matches the standard list up to 290, then steps by 10 up to 410 instead of
                    // by 20, before the common steps of 20 up to 550.
                    if (!FLListRVSM.Any())
                    {
                        // RVSM
                        FLListRVSM.AddRange(new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250, 260, 270, 280, 290, 300, 310, 320, 330, 340, 350, 360, 370, 380, 390, 400, 410, 430, 450, 470, 490, 510, 530, 550 });
                    }

                    if (!FLListNONRVSM.Any())
                    {
                        // NON RVSM
                        FLListNONRVSM.AddRange(new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250, 260, 270, 280 });
                    }

                    if (!FLListNONRADIO.Any())
                    {
                        // NON RADIO
                        FLListNONRADIO.AddRange(new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240 });
                    }

                    // Holds the same values as FLListRVSM.
                    if (!FLListUK.Any())
                    {
                        // FLs for UK destinations
                        FLListUK.AddRange(new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250, 260, 270, 280, 290, 300, 310, 320, 330, 340, 350, 360, 370, 380, 390, 400, 410, 430, 450, 470, 490, 510, 530, 550 });
                    }

                    if (!FLListZZ.Any())
                    {
                        // Metric cruise table
                        FLListZZ.AddRange(new int[] { 20, 30, 39, 49, 59, 69, 79, 89, 98, 108, 118, 128, 138, 148, 157, 167, 177, 187, 197, 207, 217, 226, 236, 246, 256, 266, 276, 291, 301, 311, 321, 331, 341, 351, 361, 371, 381, 391, 401, 411, 430, 449, 469, 489, 509 });
                    }

                    if (!FLListVFR.Any())
                    {
                        // VFR cruise altitude options                    
                        FLListVFR.AddRange(new int[] { 15, 25, 35, 45, 55, 65, 75, 85, 95, 105, 115, 125, 135, 145, 155, 165, 175, 185, 195 });
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }
            }

            public static int GetNearestFlightlevelInCruiseTable(int CurrentFL, string CruiseTable)
            {
                List<int> FLList;
                int Val = CurrentFL;
                int CurrFLtoAcceptLClosestValue = 0;
                int CurrFLtoAcceptHClosestValue = 0;

                try
                {
                    // "Z" and "R" are matched case-sensitively; any other value, null included,
                    // uses the standard list. The local FLList hides the static field, hence
                    // RouteData.FLList for the default.
                    switch ((CruiseTable ?? ""))
                    {
                        case "Z":
                            {
                                FLList = FLListZZ;
                                break;
                            }
                        case "R":
                            {
                                FLList = FLListRVSM;
                                break;
                            }
                        default:
                            {
                                FLList = RouteData.FLList;
                                break;
                            }
                    }

                    // Walks the ascending list, remembering the last level at or below CurrentFL
                    // and stopping at the first level above it. An empty list leaves both at 0, so
                    // 0 is returned.
                    if (FLList is object)
                    { 
                        foreach (var FL in FLList)
                        {
                            if (FL <= CurrentFL)
                            {
                                CurrFLtoAcceptLClosestValue = FL;
                            }
                            else
                            {
                                CurrFLtoAcceptHClosestValue = FL;
                                break;
                            }
                        }
                    }

                    // The lower neighbour wins only when strictly closer, so ties go up; with no
                    // level above, the lower one wins. Standard list examples: 295 gives 290, 300
                    // gives 310 (tie), 600 gives 550. With "R", 300 stays 300. Below the bottom of
                    // the list the lower neighbour is 0, so 3 gives 0 and 5 gives 10.
                    if (CurrFLtoAcceptHClosestValue == 0 || CurrentFL - CurrFLtoAcceptLClosestValue < CurrFLtoAcceptHClosestValue - CurrentFL)
                    {
                        Val = CurrFLtoAcceptLClosestValue;
                    }
                    else
                    {
                        Val = CurrFLtoAcceptHClosestValue;
                    }

                    return Val;
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }
            }

            public static List<string> GetCruiseTableListForNavId(string NavId)
            {
                List<string> CTList = new List<string>();
                
                try
                {
                    foreach (var Key in CruiseTableList.Keys)
                    {
                        // CruiseTableList values are lists, so IndexOf matches only an entry
                        // exactly equal to "/" + NavId + "/", and points must be stored with the
                        // slashes. Keys come back in the dictionary's enumeration order, which
                        // ResetCurrentCruiseTable depends on when several tables match.
                        if (CruiseTableList[Key].IndexOf("/" + NavId + "/") >= 0)
                        {
                            CTList.Add(Key);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }

                return CTList;

            }

            public static void SetCurrentCruiseTableFromApt(clsAPT Apt)
            {
                string FIR = "";

                try
                {
                    // Without an airport or a FIR, both the current cruise table and its list are
                    // left untouched.
                    if (Apt is null || string.IsNullOrEmpty(Apt.FIR))
                        return;

                    FIR = Apt.FIR;

                    // The checks run in order and each match overwrites CurrentCruiseTable, so the
                    // last matching check decides. Only the "Z" check sets anything other than
                    // "R", and a FIR matching no check keeps the previous table. Each test
                    // searches the slash-separated string for the FIR's first 1, 2 or 4
                    // characters.
                    if ("/E/".IndexOf(FIR.Substring(0, 1)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    if ("/Z/".IndexOf(FIR.Substring(0, 1)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "Z";
                    }

                    if ("/P/C/K/S/T/M/".IndexOf(FIR.Substring(0, 1)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    // From here the FIR needs at least two characters, and from the four-character
                    // checks on at least four. A shorter FIR makes Substring throw, wrapped by the
                    // catch, after any earlier match has already been written.
                    if ("/GC/GM/DT/VA/".IndexOf(FIR.Substring(0, 2)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    if ("/LP/LE/LM/LI/LG/LC/LT/LB/LW/LA/LD/LQ/LY/LR/LU/LH/LJ/LO/LZ/LF/LS/LK/BG/BI/".IndexOf(FIR.Substring(0, 2)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    if ("/PG/PH/PJ/PK/PL/PM/PT/PW/RC/RJ/RK/RO/RP/VD/VH/VL/VM/VT/VV/VY/AG/AN/AY/NC/NF/NG/NI/NL/NS/NT/NV/NW/WA/WB/WI/WM/WR/WS/YB/YM/UK/".IndexOf(FIR.Substring(0, 2)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    if ("/OJ/HE/OL/OS/LL/OI/OB/OM/OE/OK/OY/OO/DA/".IndexOf(FIR.Substring(0, 2)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    if ("/UMMV/UMKK/GVSC/SBRE/UDDD/UBBB/UGGG/RKRR/RJTG/RORG/DAAA/".IndexOf(FIR.Substring(0, 4)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    if ("/URRV/".IndexOf(FIR.Substring(0, 4)) >= 0)
                    {
                        CruiseTableHandler.CurrentCruiseTable = "R";
                    }

                    // The list is rebuilt to hold only the chosen table, so it agrees with
                    // CurrentCruiseTable even when no check matched.
                    CruiseTableHandler.CurrentCruiseTableList.Clear();
                    CruiseTableHandler.CurrentCruiseTableList.Add(CruiseTableHandler.CurrentCruiseTable);
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }
            }

            public static int GetAltitudeMeters(int FL)
            {
                try
                {
                // FL times 100 gives feet, times 0.3048 gives metres, and the result is then
                // divided by 10. FL 350 gives 10668 metres, returned as 1067 after Math.Round with
                // its default midpoint rounding.
                return (int)System.Math.Round(0.3048 * FL * 100d / 10d);
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }
            }

            public static int GetAltitudeMeters(int FL, string CruiseTable)
            {
                int FLNew = 0;

                try
                {
                    // Only "Z", in any case, snaps the level down to the highest FLListZZ entry
                    // not above FL. A null CruiseTable throws and is wrapped. Example: FL 300
                    // snaps to 291 and returns 887. FL 15 is below the first entry, 20, so FLNew
                    // stays 0 and 0 is returned.
                    if (CruiseTable.ToUpperInvariant() == "Z")
                    {
                        foreach (int Alt in FLListZZ)
                        {
                            if (Alt > FL)
                            {
                                break;
                            }

                            FLNew = Alt;
                        }
                    }
                    else
                    {
                        FLNew = FL;
                    }

                    return GetAltitudeMeters(FLNew);
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }
            }

            public static void ResetCurrentCruiseTable(DataSet RouteDataSet, clsRouteObjects Objects)
            {
                clsMapItem Item;
                string ID;
                List<string> LeftoverPointId;
                var CruiseTables = new List<string>();

                try
                {
                    // With rows present, the table is taken from the route's own points; with
                    // none, it comes from the departure airport's FIR.
                    if (GetRouteObjectsCount(RouteDataSet) > 0)
                    {
                        var lastIndex = GetRouteObjectsCount(RouteDataSet) - 1;
                        for (int i = 0; i <= lastIndex; i++)
                        {
                            // The index counts down from the last route item to the first.
                            Item = GetRouteListItem(Objects, GetRouteObjectsCount(RouteDataSet) - (i + 1));
                            // A SID contributes its last point and a STAR its first point; other
                            // items contribute their own Id. If Objects has no item at this index,
                            // Item is null and this line throws.
                            if (Item.Type == MapItemType.SID)
                            {
                                ID = ((clsSidData)Item.Item).LastPoint().ID;
                            }
                            else if (Item.Type == MapItemType.STAR)
                            {
                                ID = ((clsStarData)Item.Item).FirstPoint().ID;
                            }
                            else
                            {
                                ID = Item.Id;
                            }

                            // The first point, counting from the end, that belongs to any cruise
                            // table stops the search. If no point does, CruiseTables stays empty
                            // and nothing changes below.
                            CruiseTables = GetCruiseTableListForNavId(ID);
                            if (CruiseTables.Count > 0)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // When ADEP has a FIR, this leaves CurrentCruiseTableList with one entry;
                        // otherwise the list that was current is reused. Either way, CruiseTables
                        // becomes that same list object.
                        SetCurrentCruiseTableFromApt(StartData.ADEP);
                        CruiseTables = CruiseTableHandler.CurrentCruiseTableList;
                    }

                    if (CruiseTables.Count == 0)
                        return;

                    if (CruiseTables.Count == 1)
                    {
                        CruiseTableHandler.CurrentCruiseTable = CruiseTables[0];
                        // The handler now shares this list object with CruiseTables; in the
                        // airport path it already is the same object.
                        CruiseTableHandler.CurrentCruiseTableList = CruiseTables;
                    }
                    else if (CruiseTables.Count > 1)
                    {
                        string PreviousCruiseTableId = "";
                        // With several candidates, the current table is kept if it is among them;
                        // otherwise the last candidate is chosen. Example: with candidates R and
                        // Z, a current Z stays Z, and a current X becomes Z.
                        foreach (var Ci in CruiseTables)
                        {
                            if ((Ci ?? "") == (CruiseTableHandler.CurrentCruiseTable ?? ""))
                            {
                                PreviousCruiseTableId = "";
                                break;
                            }
                            else
                            {
                                PreviousCruiseTableId = Ci;
                            }
                        }

                        if (!string.IsNullOrEmpty(PreviousCruiseTableId))
                        {
                            CruiseTableHandler.CurrentCruiseTable = PreviousCruiseTableId;
                        }

                        // The list is stored even when the current table did not change, so later
                        // code sees every table the point belongs to.
                        CruiseTableHandler.CurrentCruiseTableList = CruiseTables;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PPSData - RouteData", ex);
                }
            }
        }
    }
}
