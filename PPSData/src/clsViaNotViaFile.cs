/*
 * Reads and appends routing rules that pair departure and destination patterns with via and
 * not-via entries. Load keeps only the rules whose departure patterns match ADEP and whose
 * destination patterns match DEST. It decides this with ApplyViaNotViaToCurrentFlight, which tests
 * each pattern with OnCheckMatch. Save appends a rule unless an equivalent one is already stored,
 * and does nothing when the file does not exist. Both methods resolve the file through
 * MFileLocationsManager for the constructor's user.
 */
using System;
using System.Data;
using SelnoTix.Legacy;
using System.IO;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
	public class clsViaNotViaFile
	{
		private IUser m_CurrentUser;

		public clsViaNotViaFile(IUser User)
		{
			m_CurrentUser = User;
		}
		public System.Collections.Generic.List<clsViaNotVia> Load(string ADEP, string DEST)
        {
            CSVFile csvFile = new CSVFile();
            clsViaNotVia viaNotVia;
            System.Collections.Generic.List<clsViaNotVia> lsViaNotViaDataList = new System.Collections.Generic.List<clsViaNotVia>();
            string fromAirport = "";
            string toAirport = "";
            string via = "";
            string notVia = "";

			try
			{
                string pszViaNotViaFileCSVPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().StdViaNotViaFileName());
				if (System.IO.File.Exists(pszViaNotViaFileCSVPath))
				{
					CSVFile tCSVData = new CSVFile();
					tCSVData.loadCSV(new FileInfo(pszViaNotViaFileCSVPath));
					// Columns by position: 1 from, 2 to, 3 via, 4 not via. Column 0 is not read.
					foreach (DataRow dr in tCSVData.CSVDataset.Tables[0].Rows)
                    {
						fromAirport = Conversions.ToString(dr[1]);
						toAirport = Conversions.ToString(dr[2]);
						via = Conversions.ToString(dr[3]);
						notVia = Conversions.ToString(dr[4]);

                        viaNotVia = new clsViaNotVia(fromAirport, toAirport, via, notVia);
						if (ApplyViaNotViaToCurrentFlight(viaNotVia, ADEP, DEST))
						{
							lsViaNotViaDataList.Add(viaNotVia);
						}
					}
				}
				return lsViaNotViaDataList;
			}

			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}

		/// <summary>
		/// Matching ignores case, and a plain pattern must equal the code. A leading "$" or
		/// trailing "#" gives a prefix match on the text left after trimming that character from
		/// both ends, so "EG#" matches "EGLL" and "EG". A trailing "*" also requires the code to be
		/// as long as the pattern, so each '*' stands for one character: "EG**" matches "EGLL" but
		/// not "EGL".
		/// </summary>
		private bool OnCheckMatch(string pattern, string code)
		{
			bool functionReturnValue = false;

            string matchString1 = pattern.ToLowerInvariant();
            string matchString2 = code.ToLowerInvariant();
            if (!(matchString1.EndsWith("#") | matchString1.EndsWith("*") | matchString1.StartsWith("$")))
			{
				if (matchString1 == matchString2)
				{
					functionReturnValue = true;
				}
			}
			else
			{
				// The three checks run in turn, and a later one overwrites an earlier result. In
				// "$EG*", the '*' length rule decides.
				if (matchString1.StartsWith("$"))
				{
                    string sStart = matchString1.Trim(new char[] { '$' });
					functionReturnValue = matchString2.StartsWith(sStart);
				}
				if (matchString1.EndsWith("#"))
				{
                    string sStart = matchString1.Trim(new char[] { '#' });
					functionReturnValue = matchString2.StartsWith(sStart);
				}
				if (matchString1.EndsWith("*"))
				{
					string sStart = matchString1.Trim(new char[]{'*'});
					if (matchString1.Length == matchString2.Length)
					{
						functionReturnValue = matchString2.StartsWith(sStart);
					}
				}
			}
            
            return functionReturnValue;
        }

		private bool ApplyViaNotViaToCurrentFlight(clsViaNotVia ViaNotVia, string ADEP, string DEST)
		{
			bool lbFromMatch = false;
			bool lbToMatch = false;
			try
			{
                // An empty pattern list matches any airport. Otherwise, the first matching pattern
                // ends the search.
                if (ViaNotVia.FromList.Count == 0)
				{
					lbFromMatch = true;
				}
                else
                {
                    foreach (string pattern in ViaNotVia.FromList)
					{
						lbFromMatch = OnCheckMatch(pattern, ADEP);
						if (lbFromMatch)
						{
							break;
						}
					}
				}
                if (ViaNotVia.ToList.Count == 0)
				{
					lbToMatch = true;
				}
                else
                {
                    foreach (string pattern in ViaNotVia.ToList)
					{
						lbToMatch = OnCheckMatch(pattern, DEST);
						if (lbToMatch)
						{
							break;
						}
					}
				}
				
				// A rule applies only when both its departure and destination patterns match.
				if (lbFromMatch & lbToMatch)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}

		/// <summary>
		/// Save the new rule to the via not via file.
		/// </summary>
		/// <param name="From">From airport</param>
		/// <param name="To">Arrival airport</param>
		/// <param name="Via">Airports the route will go via</param>
		/// <param name="NotVia">Airports the route will not pass via</param>
		/// <remarks></remarks>
		public void Save(string From, string To, string Via, string NotVia)
		{
			CSVFile csvFile = new CSVFile();
            System.Collections.Generic.List<clsViaNotVia> lsViaNotViaDataList = new System.Collections.Generic.List<clsViaNotVia>();
            string pszViaNotViaFileCSVPath;
            bool lbDuplicateItemFound = false;

			try
			{
				pszViaNotViaFileCSVPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().StdViaNotViaFileName());
				// Nothing is saved when the file is missing; no new file is created for the rule.
				if (System.IO.File.Exists(pszViaNotViaFileCSVPath))
				{
					csvFile = new CSVFile();
					csvFile.loadCSV(new FileInfo(pszViaNotViaFileCSVPath));
					foreach (DataRow dr in csvFile.CSVDataset.Tables[0].Rows)
					{
						// A rule counts as a duplicate when From and To equal the stored cells
						// exactly, case included, and the stored via and not-via cells contain the
						// new values as substrings. For example, a stored via of "EGLL EGKK" makes
						// a new Via of "EGLL" a duplicate, and an empty Via or NotVia is contained
						// in any cell.
						if (From == dr[1].ToString() && To == dr[2].ToString() && dr[3].ToString().IndexOf(Via) >= 0 && dr[4].ToString().IndexOf(NotVia) >= 0)
						{
							lbDuplicateItemFound = true;
							break;
						}
					}
					if (!lbDuplicateItemFound)
					{
						// Column 0 of the new row is left unset, and the whole table is written
						// back to the same path.
						DataRow newRow = csvFile.CSVDataset.Tables[0].NewRow();
						newRow[1] = From;
						newRow[2] = To;
						newRow[3] = Via;
						newRow[4] = NotVia;
						csvFile.CSVDataset.Tables[0].Rows.Add(newRow);
						csvFile.saveCSV(new FileInfo(pszViaNotViaFileCSVPath));
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("PPSData - clsNAVData", ex);
			}
		}
	}
}
