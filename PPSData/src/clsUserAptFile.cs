/*
 * Reads the user's airport CSV and returns its rows directly as map items built from
 * clsUserAptData. Load resolves the file for the constructor's user and returns an empty list if
 * the file is absent. It skips rows without both coordinates and sends each remaining record
 * through GetMapItem. GetMapItem returns null for a null record or one without a position.
 * Failures are rethrown wrapped in a new Exception.
 */
using System;
using SelnoTix.Legacy.Navigation;
using System.Data;
using SelnoTix.Legacy.NavItems;
using System.IO;
using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
	/// <summary>
	/// This class is responsible for parsing the user navigation (UDWP) file for airports any generate a collection of Map Items containing 
	/// the user selected airport locations. 
	/// </summary>
	/// <remarks></remarks>
	public class clsUserAptFile
	{
		private IUser m_CurrentUser;

		public clsUserAptFile(IUser User)
		{
			m_CurrentUser = User;
		}
		public System.Collections.Generic.List<clsMapItem> Load()
        {
            CSVFile csvFile = new CSVFile();
            clsUserAptData oUserAptData;
            System.Collections.Generic.List<clsMapItem> lsUserAptDataList = new System.Collections.Generic.List<clsMapItem>();
            clsMapItem mapItem;

			try
			{
				clsPosition oNavPoint;

				string nav_udwp_fileCSVPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().UserAptFileName());
				if (System.IO.File.Exists(nav_udwp_fileCSVPath))
				{

					CSVFile tCSVData = new CSVFile();
					tCSVData.loadCSV(new FileInfo(nav_udwp_fileCSVPath));

                    string latitude;
                    string longitude;
                    string variation;
                    string secondElevation;

					// Columns by position: 1 id, 2 name, 3 latitude, 4 longitude, 5 variation, 6
					// elevation, 7 the value stored in RwyL, 8 IATA code, 9 remarks. Column 0 is
					// not read.
					foreach (DataRow dr in tCSVData.CSVDataset.Tables[0].Rows)
					{
						latitude = Conversions.ToString(dr[3]);
						longitude = Conversions.ToString(dr[4]);
						variation = Conversions.ToString(dr[5]);
						secondElevation = Conversions.ToString(dr[7]);
						// Non-numeric variation or RwyL text is replaced by 0 instead of failing
						// the row. For example, an empty or "n/a" variation gives var 0.
						if (Information.IsNumeric(variation) == false)
						{
							variation = "0";
						}
						if (Information.IsNumeric(secondElevation) == false)
						{
							secondElevation = "0";
						}
						if (!(string.IsNullOrEmpty(latitude) | string.IsNullOrEmpty(longitude)))
						{
							oNavPoint = new clsPosition(latitude, longitude);
							// Elevation is set only when the cell is non-empty, and it is not
							// checked for being numeric. Text there makes Conversions.ToInteger
							// throw, and the whole load fails.
							if (!string.IsNullOrEmpty(Conversions.ToString(dr[6])))
							{
								oNavPoint.Elevation = Conversions.ToInteger(dr[6]);
							}
                            // Id and IATA code are upper-cased with the invariant culture; an
                            // empty cell gives an empty string.
                            string pointId = dr[1].ToString().ToUpperInvariant();
                            string name = Conversions.ToString(dr[2]);
                            string iata = dr[8].ToString().ToUpperInvariant();
                            oUserAptData = new clsUserAptData();
							oUserAptData.Id = pointId;
                            oUserAptData.Position = oNavPoint;
							oUserAptData.var = Conversions.ToInteger(variation);
							oUserAptData.RwyL = Conversions.ToInteger(secondElevation);
							oUserAptData.Iata = iata;
							oUserAptData.Remarks = Conversions.ToString(dr[9]);
							oUserAptData.Name = name;
							
							// The position built above is not null here, so GetMapItem returns an
							// item for every row that gets this far.
							mapItem = GetMapItem(oUserAptData);
							lsUserAptDataList.Add(mapItem);
						}
					}
				}
				return lsUserAptDataList;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}
		public clsMapItem GetMapItem(clsUserAptData UserAptData)
		{
            clsMapItem mapItem = null;
			try
			{
				if (UserAptData != null)
				{
					if (UserAptData.Position != null)
					{
						mapItem = new clsMapItem(UserAptData);
					}
				}
				return mapItem;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}
		/// <summary>
		/// Same match rule as in the UDWP reader: equal ID and Name, with nulls counting as empty,
		/// and a GCDistanceTo result below 1.
		/// </summary>
		private bool ExistsInList(clsUDWPData UDWP, System.Collections.Generic.List<clsUDWPData> UDWPList)
		{
			try
			{
				foreach (clsUDWPData UDWPItem in UDWPList)
				{
					if ((UDWPItem.ID ?? "") == (UDWP.ID ?? "") & (UDWPItem.Name ?? "") == (UDWP.Name ?? ""))
					{
						if (UDWPItem.Position.GCDistanceTo(UDWP.Position) < 1)
						{
							return true;
						}
					}
				}
                return false;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}
	}
}
