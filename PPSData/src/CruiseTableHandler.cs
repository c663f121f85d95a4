/*
 * Holds process-wide static cruise table state: a change flag, the current table name and a string
 * list.
 */
using System.Collections.Generic;

namespace PPSData
{
    public class CruiseTableHandler
    {
        public static bool CruiseTableChanged = false;
        public static List<string> CurrentCruiseTableList = new List<string>();
        public static string CurrentCruiseTable = "";
    }
}
