/*
 * Keeps one STARData object per NAV cycle through a locked, lazily filled dictionary, like
 * SQLData.Instance. The static STAR field is shared by every instance, whatever its cycle.
 * GetMapShape builds a black, single-position STAR map shape, either at a given point or at the
 * first point of a STAR.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System;
using System.Collections.Generic;
using static SelnoTix.Legacy.clsSQLConnection;

namespace PPSData.FastroutingData
{
	public class STARData
	{
		
		private INAVDataSet m_NAVCycle;

		/// <summary>
		/// Static, so assigning it from any cycle's object changes what STARId returns on all of
		/// them.
		/// </summary>
		public static SelnoTix.Legacy.NavItems.clsStarData STAR;
		#region  Constructor and Singleton
		private static Dictionary<INAVDataSet, STARData> m_Instances = new Dictionary<INAVDataSet, STARData>();

		private static object NAVCycleLock = new object();

		protected STARData(INAVDataSet NAVCycle)
		{
			m_NAVCycle = NAVCycle;
		}


		public static STARData Instance(INAVDataSet NAVCycle)
		{
			if (NAVCycle is null)
				throw new ArgumentNullException(nameof(NAVCycle));
			lock (NAVCycleLock)
			{
				if (!m_Instances.ContainsKey(NAVCycle))
				{
					m_Instances.Add(NAVCycle, new STARData(NAVCycle));
				}

				return m_Instances[NAVCycle];
			}
		}


		#endregion

        #region  Subroutines

        /// <summary>
        /// Empty string when no STAR has been assigned.
        /// </summary>
        public string STARId => STAR != null ? STAR.ID : "";

        /// <summary>Returns the star 'icon'</summary>
        public SelnoTix.Legacy.MapItems.clsMapShape GetMapShape(SelnoTix.Legacy.NavItems.clsStarData STAR)
		{
			// Delegates to the point overload, using only the STAR's first point.
			return GetMapShape(STAR.FirstPoint());
		}

		/// <summary>Returns the star 'icon'</summary>
		public SelnoTix.Legacy.MapItems.clsMapShape GetMapShape(SelnoTix.Legacy.NavItems.clsStarPoint STARPoint)
		{
			SelnoTix.Legacy.MapItems.clsMapShape oMapShape = new SelnoTix.Legacy.MapItems.clsMapShape();

			try
			{
				oMapShape.Type = SelnoTix.Legacy.MapItems.MapItemType.STAR;

				oMapShape.Positions.Add(STARPoint.Position);

				oMapShape.LineColor = System.Drawing.Color.Black;
				return oMapShape;
			}
			catch (Exception ex)
			{
				// Rethrows with the original's text as the message; the original exception is not
				// attached as an inner exception.
				throw new Exception(ex.ToString());
			}
		}
        #endregion
    }
}
