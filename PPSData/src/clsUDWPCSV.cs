/*
 * Reads the user's UDWP navigation CSV into clsUDWPData records and can turn them into map items.
 * Load resolves the file for the constructor's user and returns an empty list when the file does
 * not exist. It skips rows that lack a latitude or longitude. LoadMapItems runs Load and passes
 * each record through GetMapItem, which wraps it in a clsUDWP inside a clsMapItem and returns null
 * for records without a position. Failures are rethrown wrapped in a new Exception.
 */
using System;
using SelnoTix.Legacy.Navigation;
using System.Data;
using SelnoTix.Legacy.NavItems;
using System.IO;
using SelnoTix.Legacy;
using System.Globalization;
using SelnoTix.Legacy.MapItems;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
	/// <summary>
	/// This class is responsible for parsing the user navigation (UDWP) file any generate a collection of clsUDWP containing 
	/// the user selected navigation aids. 
	/// </summary>
	/// <remarks></remarks>
	public class clsUDWPCSV
	{
		private IUser m_CurrentUser;

		public clsUDWPCSV(IUser User)
		{
			m_CurrentUser = User;
		}
		public System.Collections.Generic.List<clsUDWPData> Load()
		{
			CSVFile csvFile = new CSVFile();
            clsUDWPData oUDWPData;
            System.Collections.Generic.List<clsUDWPData> lsUDWPDataList = new System.Collections.Generic.List<clsUDWPData>();
            string latitude;
            string longitude;
            string variation;
            string elevation;
            // Holds the parsed variation. Every branch below assigns it, so no value carries over
            // from the previous row.
            float var = 0.0f;

			try
			{
				clsPosition oNavPoint;
				string nav_udwp_fileCSVPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().UserNavFileName());
				if (System.IO.File.Exists(nav_udwp_fileCSVPath))
				{

					CSVFile tCSVData = new CSVFile();
					tCSVData.loadCSV(new FileInfo(nav_udwp_fileCSVPath));

					string name, awy;
					// Columns by position: 1 id, 2 name, 3 variation, 4 latitude, 5 longitude, 6
					// elevation, 7 passed through as text, 8 airway. Column 0 is not read.
					foreach (DataRow dr in tCSVData.CSVDataset.Tables[0].Rows)
					{
						latitude = Conversions.ToString(dr[4]);
						longitude = Conversions.ToString(dr[5]);
						variation = Conversions.ToString(dr[3]);
						// Variation is parsed in the current culture first. If that fails, both
						// ',' and '.' are replaced by the culture's decimal separator and the text
						// is parsed again. For example, under a culture using ',', "1.5" fails at
						// first, becomes "1,5" and yields 1.5. If the retry also fails, TryParse
						// leaves var at 0.
						if (string.IsNullOrEmpty(variation))
						{
							variation = "0";
							var = 0.0f;
						}
						else if (float.TryParse(variation, NumberStyles.Float, CultureInfo.CurrentCulture, out var) == false)
						{
							variation = variation.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
							variation = variation.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
							float.TryParse(variation, out var);
						}
						elevation = Conversions.ToString(dr[6]);
						// An empty elevation becomes 0. A non-numeric one makes
						// Conversions.ToInteger throw, and the catch below ends the whole load.
						if (string.IsNullOrEmpty(elevation))
						{
							elevation = "0";
						}
						// Both coordinates must be non-empty; rows missing either one are dropped
						// without notice.
						if (!(string.IsNullOrEmpty(latitude) | string.IsNullOrEmpty(longitude)))
						{
							// clsPosition parses the coordinate text, and the record stores its
							// Latitude and Longitude.
							oNavPoint = new clsPosition(latitude, longitude);
							string pointId = Conversions.ToString(dr[1]);
							name = Conversions.ToString(dr[2]);
                            awy = Conversions.ToString(dr[8]);
                            oUDWPData = new clsUDWPData(pointId, name, var, oNavPoint.Latitude, oNavPoint.Longitude, (short)Conversions.ToInteger(elevation), Conversions.ToString(dr[7]), "", awy);

							lsUDWPDataList.Add(oUDWPData);
						}
					}
				}
				// Returns an empty list, never null, when the file is missing.
				return lsUDWPDataList;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}

		/// <summary>
		/// Loads the content of the User nav (udwp) file and returns the list of user nav aids to a calling method as map items.
		/// This method does not fill out any of the references to closure / SID / STAR / waypoint restriction data to the
		/// clsMapItem. 
		/// </summary>
		/// <returns>Collection of clsMapItem for display on a map. </returns>
		/// <remarks></remarks>
		public System.Collections.Generic.List<clsMapItem> LoadMapItems()
		{
			System.Collections.Generic.List<clsUDWPData> oUDWPDataList;
            System.Collections.Generic.List<clsMapItem> mapItemList = new System.Collections.Generic.List<clsMapItem>();

			try
			{
				oUDWPDataList = Load();

				foreach (clsUDWPData UDWP in oUDWPDataList)
				{
					clsMapItem mapItem = GetMapItem(UDWP);
					// GetMapItem returns null for records without a position, and those records
					// are left out.
					if (mapItem != null)
					{
						mapItemList.Add(mapItem);
					}
				}
				return mapItemList;
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}

		public clsMapItem GetMapItem(clsUDWPData UDWPData)
		{
            clsMapItem mapItem = null;
			try
			{
				if (UDWPData != null)
				{
					if (UDWPData.Position != null)
					{
						clsUDWP UDWP = new clsUDWP(UDWPData.Position, UDWPData.ID);
						// The cast truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2.
						UDWP.Var = (int)UDWPData.Var;
						UDWP.Name = UDWPData.Name;
						UDWP.Awy = UDWPData.Awy;

                        mapItem = new clsMapItem(UDWP);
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
		/// True when some list entry has the same ID and Name, with nulls counting as empty, and
		/// GCDistanceTo between the two positions is below 1.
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
