/*
 * Keeps static per-kind counters for user-drawn graphics, each returning its current value and
 * then incrementing. ClearUserGraphics empties DataLists.UserGraphics and resets the UDWP, radial
 * and arc counters.
 */
using System;

namespace PPSData.FastroutingData
{
    public class UserGraphics
	{
		
		private static int pBullsEyeCounter;
		
		private static int pRadialCounter;
		
		private static int pArcCounter;


		/// <summary>
		/// The list is cleared first, so a failure in a later reset leaves the graphics removed.
		/// </summary>
		public static void ClearUserGraphics()
		{
			
			try
			{
                DataLists.UserGraphics.Clear();
                UDWPData.ResetUDWPCounter();
				pRadialCounter = 0;
				pArcCounter = 0;
			}
			catch (Exception ex)
			{
				throw new Exception("clsSQLData - ClearUserGraphics", ex);
			}
		}
		
		/// <summary>
		/// Post-increment: the first call after a reset returns 0.
		/// </summary>
		public static int ArcCounter()
		{
			try
			{
				var Counter = pArcCounter;
				pArcCounter++;
				return Counter;
			}
			catch (Exception ex)
			{
				throw new Exception("clsSQLData - ArcCounter", ex);
			}
			
		}
		
		public static int RadialCounter()
		{
			try
			{
				var Counter = pRadialCounter;
				pRadialCounter++;
				return Counter;
			}
			catch (Exception ex)
			{
				throw new Exception("clsSQLData - RadialCounter", ex);
			}
			
		}
		
		public static int BullsEyeCounter()
		{
			try
			{
				var Counter = pBullsEyeCounter;
				pBullsEyeCounter++;
				return Counter;
			}
			catch (Exception ex)
			{
				throw new Exception("clsSQLData - BullsEyeCounter", ex);
			}
			
		}
	}
}
