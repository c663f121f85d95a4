/*
 * Finds user-defined waypoints in the shared DataLists.UDWPList, either by distance from a
 * position or by id. When several waypoints match, the one nearest the reference position is
 * returned. AddUDWP admits only UDWP-typed items that carry an Item. IsUDWP and IsTempUDWP test an
 * id against the permanent and the temporary list. A static counter hands out sequential numbers
 * and is reset by UserGraphics.ClearUserGraphics.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;

namespace PPSData.FastroutingData
{
    public class UDWPData
    {
		
		private static int pUDWPCounter;
		
		/// <summary>
		/// Collects waypoints closer than StartData.FindNavPrecision; it returns null when none
		/// qualify and the single hit when there is one.
		/// </summary>
		public static clsMapItem GetUDWP(clsPosition RefPos)
		{
			List<clsMapItem> lstUDWP = new List<clsMapItem>();
			
			clsMapItem oReturn = null;
			try
			{

                foreach (var oMI in DataLists.UDWPList)
				{
					
					if (oMI.Position.GCDistanceTo(RefPos) < StartData.FindNavPrecision)
						lstUDWP.Add(oMI);
				}
				if (lstUDWP.Count == 1)
				{
					oReturn = lstUDWP[0];
				}
				else if (lstUDWP.Count > 1)
				{ // Look for the nearest NavData
					// -1 means no candidate chosen yet, so the first candidate is always taken; a
					// later one wins only if strictly closer, so on a tie the earlier list entry
					// is kept.
					var Dist = -1D;
					
					foreach (var oMI in lstUDWP)
					{
						if (Dist == -1 | oMI.Position.GCDistanceTo(RefPos) < Dist)
						{
							Dist = oMI.Position.GCDistanceTo(RefPos);
							oReturn = oMI;
						}
					}
				}
				return oReturn;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsSQLData", ex);
			}
		}

		public static void AddUDWP(clsMapItem MI)
		{
			// Invalid or wrongly typed items are ignored without an error; duplicates are not
			// checked.
			if (MI is null || MI.Item is null || MI.Type != SelnoTix.Legacy.MapItems.MapItemType.UDWP)
				return;
            DataLists.UDWPList.Add(MI);
		}
		
		public static clsMapItem GetUDWP(string Id, clsPosition RefPos)
		{
			List<clsMapItem> lstUDWP = new List<clsMapItem>();
			clsMapItem oReturn = null;
			try
			{

                foreach (var oMI in DataLists.UDWPList)
				{
					
					// Null ids compare as empty, and a query with a leading "*" also matches: Id
					// "*ABC" matches a stored "ABC".
					if ((oMI.Id ?? "") == (Id ?? "") | "*" + oMI.Id == (Id ?? ""))
						lstUDWP.Add(oMI);
				}
				if (lstUDWP.Count == 1)
				{
					oReturn = lstUDWP[0];
				}
				else if (lstUDWP.Count > 1)
				{ // Look for the nearest NavData
					var Dist = -1D;
					
					foreach (var oMI in lstUDWP)
					{
						if (Dist == -1 | oMI.Position.GCDistanceTo(RefPos) < Dist)
						{
							Dist = oMI.Position.GCDistanceTo(RefPos);
							oReturn = oMI;
						}
					}
				}
				return oReturn;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsSQLData", ex);
			}
		}

		/// <summary>
		/// Stops at the first match; the same id rule as GetUDWP applies, with no distance check.
		/// </summary>
		public static bool IsUDWP(string NavId)
		{
			bool functionReturnValue = false;
			
			try
			{
				foreach (var oMI in DataLists.UDWPList)
				{
					if ((oMI.Id ?? "") == (NavId ?? "") | ("*" + oMI.Id) == (NavId ?? ""))
					{
						functionReturnValue = true;
						break;
					}
				}
				return functionReturnValue;
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		public static bool IsTempUDWP(string NavId)
		{
			bool functionReturnValue = false;
			
			try
			{
				foreach (var oMI in DataLists.TempUDWPList)
				{
					if ((oMI.Id ?? "") == (NavId ?? "") | ("*" + oMI.Id) == (NavId ?? ""))
					{
						functionReturnValue = true;
						break;
					}
				}
				return functionReturnValue;
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		
		/// <summary>
		/// Returns the current value and then increments it: after a reset, calls return 0, 1, 2
		/// and so on.
		/// </summary>
		public static int UDWPCounter()
		{
			try
			{
				var Counter = pUDWPCounter;
				pUDWPCounter++;
				return Counter;
			}
			catch (Exception ex)
			{
				throw new Exception("clsSQLData - UDWPCounter", ex);
			}
			
		}
		
		public static void ResetUDWPCounter()
		{
			
			try
			{
				pUDWPCounter = 0;
			}
			catch (Exception ex)
			{
				throw new Exception("clsSQLData - UDWPCounter", ex);
			}
		}

    }
}
