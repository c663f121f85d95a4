/*
 * Caches one SQLData object per NAV data set and builds SQL criteria text for a latitude/longitude
 * box. Callers get an object through Instance, which creates it on first request for a data set
 * and returns the same object afterwards. GetMapLatLonKrit turns the box either into a
 * WHERE-clause fragment or into a comma-separated argument list for a stored procedure.
 * GetNAVDBInfo does not use the cached data set: it asks the application settings for the most
 * recent valid NAV data set at the current UTC time.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System;
using System.Collections.Generic;
using static SelnoTix.Legacy.clsSQLConnection;

namespace PPSData.FastroutingData
{
	
	public class SQLData
	{
		
		private INAVDataSet m_NAVDataSet;
		
		private bool pValRVSMMNPSColumnsExistsValueSet;
		
		private bool pValRVSMMNPSColumnsExists;
		
		private int m_PositionFactor;
		
		private int m_ChartPositionFactor;
		
		private int m_FIRPositionFactor;
		
		/// <summary>
		/// Throws until a data set is assigned; objects made through Instance always have one,
		/// because Instance rejects null.
		/// </summary>
		private INAVDataSet NAVDataSet => m_NAVDataSet != null ? m_NAVDataSet : throw new Exception("The NAVDataSet property is not set for this session - the property is necessary in order to detect the correct NAV database");
		
		#region  Singleton

		/// <summary>
		/// Keyed by data set, so equality on INAVDataSet decides whether two callers share an
		/// object; entries are added but never removed.
		/// </summary>
		private static Dictionary<INAVDataSet, SQLData> m_Instances = new Dictionary<INAVDataSet, SQLData>();

		private static object InstanceLock = new object();

		protected SQLData(INAVDataSet NAVDataSet)
		{
			m_NAVDataSet = NAVDataSet;
		}


		/// <summary>
		/// Check-and-add runs under the lock so two threads asking for the same new data set cannot
		/// both insert and hit a duplicate-key error.
		/// </summary>
		public static SQLData Instance(INAVDataSet NAVDataSet)
		{
			if (NAVDataSet is null)
				throw new ArgumentNullException(nameof(NAVDataSet));
			lock (InstanceLock)
			{
				if (!m_Instances.ContainsKey(NAVDataSet))
				{
					m_Instances.Add(NAVDataSet, new SQLData(NAVDataSet));
				}

				return m_Instances[NAVDataSet];
			}
		}


		#endregion

		public string ConnSetting = "";




		/// <summary>
		/// Any ReturnType other than the two handled cases leaves str null, and null is returned;
		/// the integers are concatenated as they are, with no quoting.
		/// </summary>
		public string GetMapLatLonKrit(Enums.SQLCriteriaType ReturnType, int Lat1, int Lon1, int Lat2, int Lon2)
		{
			string str = null;
			
			try
			{
				switch (ReturnType)
				{
					case Enums.SQLCriteriaType.SQL:
						{
							str = " AND (Lat Between " + Lat1 + " and " + Lat2 + ") ";
							// A box spanning the antimeridian arrives with a positive west edge
							// and a negative east edge; a plain BETWEEN would match nothing, so
							// the range is split in two. E.g. Lon1=17000, Lon2=-17000 gives
							// 17000..18000 or -18000..-17000.
							if (Lon1 > 9000 & Lon2 < -9000)
							{
								str = str + " AND ((Lon Between " + Lon1 + " and 18000) or (Lon Between -18000 and " + Lon2 + ")) ";
							}
							else if (Lon2 > 9000 & Lon1 < -9000)
							{
								// Same split as above, with the edges swapped: here Lon2 is the
								// positive west edge and Lon1 the negative east edge.
								str = str + " AND ((Lon Between " + Lon2 + " and 18000) or (Lon Between -18000 and " + Lon1 + ")) ";
							}
							else
							{
								str = str + " AND (Lon Between " + Lon1 + " and " + Lon2 + ") ";
							}
							break;
						}

					case Enums.SQLCriteriaType.StoredProcedure:
						{
							// Argument order is Lat1, Lon1, Lat2, Lon2, so the procedure must
							// declare its parameters in that order.
							str = Lat1 + ", " + Lon1 + ", " + Lat2 + ", " + Lon2;
							break;
						}
				}
				return str;
			}
			catch (Exception ex)
			{
				// Every failure is rethrown with a fixed message and the original kept as the
				// inner exception.
				throw new Exception("PPSData - clsSQLData", ex);
			}
		}



        public PPSClasses.clsNAVDBInfo GetNAVDBInfo()
        {
            // Copies only the name and validity window of the returned set into the result object.
            var nextSet = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(DateTime.UtcNow, false);
            var oData = new PPSClasses.clsNAVDBInfo();
            oData.NAVCycle = nextSet.Name;
            oData.ValidFrom = nextSet.ValidFrom;
            oData.ValidTo = nextSet.ValidTo;
            return oData;
        }
    }
}
