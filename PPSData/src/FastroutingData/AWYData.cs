/*
 * Keeps one AWYData per INAVDataSet in a static dictionary, handed out by Instance under a lock so
 * all callers share one object per data set. The airway check does not read the stored data set:
 * IsAwyLoaded scans the process-wide DataLists.AWYList, so every instance gives the same answer.
 */
using System;
using System.Collections.Generic;

using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;


namespace PPSData.FastroutingData {
	public class AWYData  {
		#region private fields

		/// <summary>
		/// Stock list, dictionary of instances
		/// </summary>
		private static Dictionary<INAVDataSet, AWYData> m_Instances = new Dictionary<INAVDataSet, AWYData>();

		private INAVDataSet m_NAVDataSet;
		public List<string> BypassAwyChkList = new List<string>();
		#endregion

		#region constructors

		protected AWYData(INAVDataSet NAVDataSet) {
			m_NAVDataSet = NAVDataSet;
		}

		#endregion
		#region common properties

		public static bool AirwayAllDirections { get; set; }
		public static bool OtherLevels { get; set; }
		#endregion
		
		#region public instance methods

		public static AWYData Instance(INAVDataSet NAVDataSet) {
			if (NAVDataSet == null) {
				throw new ArgumentNullException("NAVDataSet");
			}

			//Check/Create database instance
			lock (NAVCycleLock) {
				// The check and the Add share one lock; without it two threads could both miss the
				// key and the second Add would throw on the duplicate.
				if (!m_Instances.ContainsKey(NAVDataSet)) {
					m_Instances.Add(NAVDataSet, new AWYData(NAVDataSet));
				}
				return m_Instances[NAVDataSet];
			}
		}

		public bool IsAwyLoaded(string strAwy) {
			try {
				foreach (clsAirWay awy in DataLists.AWYList) {
					// Null on either side is treated as empty, so a null strAwy matches an airway
					// whose Id is null or empty.
					if ((awy.Id??"") == (strAwy??"")) { return true; }
				}
				return false;
			} catch (Exception ex) {
				throw new Exception("PPSData - clsSQLData", ex);
			}
		}


		#endregion
		#region private static fields

		private static object NAVCycleLock = new object();
		#endregion
	}
}
