/*
 * Reads the user's SID/STAR availability CSV into clsSIDSTARClosure records, first making sure the
 * file exists and has the current layout. Load resolves the path through MFileLocationsManager for
 * the user given to the constructor. It calls CreateNewSIDSTARAvlbCSVFile when the file is missing
 * and UpdateSIDSTARAvlbCSVFile on every call, then parses the rows. Creation writes the CSV and
 * its CSC companion from embedded resources and registers the file name in the CSVCSV list. The
 * update step adds any missing columns and replaces the CSC file when its field count differs from
 * the resource. Records whose SID/STAR or point id is "ALL" are returned after all the others.
 */
using System;
using System.Data;
using SelnoTix.Legacy.NavItems;
using System.IO;
using SelnoTix.Legacy;
using System.Text;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic.CompilerServices;
using PPSData.My.Resources;

namespace PPSData
{
	/// <summary>
    /// This class will parse the SID/STAR availability settings and cut the individual data record and send them
    /// to the calling class i.e., FastroutingClass.
    /// </summary>
    /// <remarks>
    /// This class will read the contents of SIDSTARAVLB.CSV file and prepares a collection of SID/STAR availability data
    /// for requested departure or arrival airport.
    /// </remarks>
	public class clsSIDSTARAvlbCSV
	{
		/// <summary>
		/// User whose file locations are used in every path lookup in this class.
		/// </summary>
		private IUser m_CurrentUser;

		public clsSIDSTARAvlbCSV(IUser User)
		{
			m_CurrentUser = User;
		}

		/// <summary>
		/// Method which parses all the SID/STAR availability records from the user's availability file.
		/// If the file does not exist, it is created first. Records for "ALL" are placed at the end of the list.
		/// </summary>
		/// <returns>A collection of SID/STAR availability records.</returns>
		/// <remarks></remarks>
		public System.Collections.Generic.List<clsSIDSTARClosure> Load()
		{
            clsSIDSTARClosure oSIDSTARAvlb;
            CSVFile oFile = new CSVFile();
            System.Collections.Generic.List<clsSIDSTARClosure> oSIDSTARAvlbList = new System.Collections.Generic.List<clsSIDSTARClosure>();
            System.Collections.Generic.List<clsSIDSTARClosure> oSIDSTARAll = new System.Collections.Generic.List<clsSIDSTARClosure>();

            try
            {
                string siD;
                string pointId;
                string textStatus;
                string remarks;
                bool isEnabled;
                string sidstarAvlbPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().SIDSTARAvlbFileName());

                // A missing file is replaced by the default from resources, so Load returns the
                // default records instead of an empty list.
                if (!System.IO.File.Exists(sidstarAvlbPath))
                {
                    CreateNewSIDSTARAvlbCSVFile();
                }
                // Creation runs before the upgrade so that a newly written default file, like an
                // existing file in the older layout, is given the newer columns and description file.
                UpdateSIDSTARAvlbCSVFile();

                CSVFile tCSVData = new CSVFile();
                tCSVData.loadCSV(new FileInfo(sidstarAvlbPath));

                // Fields are read by position from indexes 1 to 11, and column 0 is not read. A
                // row with fewer columns throws, and the error surfaces as the wrapped exception
                // below.
                foreach (DataRow dr in tCSVData.CSVDataset.Tables[0].Rows)
                {
					siD = Conversions.ToString(dr[1]);
                    pointId = Conversions.ToString(dr[2]);
                    textStatus = Conversions.ToString(dr[3]);
                    remarks = Conversions.ToString(dr[4]);
                    // An enabled cell that is empty, or is not "true"/"false" in any case, counts
                    // as enabled.
                    if (!bool.TryParse(Conversions.ToString(dr[5]), out isEnabled))
                    {
                        isEnabled = true;
                    }

                    oSIDSTARAvlb = new clsSIDSTARClosure(siD, pointId, textStatus, remarks, isEnabled);
					oSIDSTARAvlb.FromToAPT = Conversions.ToString(dr[6]);
					oSIDSTARAvlb.Rwy = Conversions.ToString(dr[7]);
					oSIDSTARAvlb.DOW = Conversions.ToString(dr[8]);
					oSIDSTARAvlb.ValidFrom = Conversions.ToString(dr[9]);
					oSIDSTARAvlb.ValidTo = Conversions.ToString(dr[10]);
					oSIDSTARAvlb.Remarks = Conversions.ToString(dr[11]);

                    // If either id equals ALL in any case, the record goes to the separate list.
                    // For example, a row with SID "all" and point "ABC" is held back.
                    if (oSIDSTARAvlb.SIDSTARId.ToUpperInvariant() == "ALL" | oSIDSTARAvlb.PtId.ToUpperInvariant() == "ALL")
                    {
                        oSIDSTARAll.Add(oSIDSTARAvlb);
                    }
                    else
                    {
                        oSIDSTARAvlbList.Add(oSIDSTARAvlb);
                    }
                }

                // Appending the ALL records last puts specific entries ahead of blanket ones,
                // while each group keeps its file order. For example, rows A, ALL1, B come back as
                // A, B, ALL1.
                oSIDSTARAvlbList.AddRange(oSIDSTARAll);

                return oSIDSTARAvlbList;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsNAVData", ex);
            }
        }

        /// <summary>
        /// This method will generate the new SID/STAR availability file and save it in the specified format.
        /// </summary>
        /// <remarks></remarks>
        private void CreateNewSIDSTARAvlbCSVFile()
        {
            string sidstarAvlbCSVPath;
            string sidstarAvlbCSCPath;
            string csvcsvFilePath;
            string lsContents;
            string lsCSCCont;
            // debugText is reassigned before each step, so the wrapped exception message names the
            // file operation that was under way when it failed.
            string debugText = string.Empty;

            try
            {
                sidstarAvlbCSVPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().SIDSTARAvlbFileName());
                sidstarAvlbCSCPath = MFileLocationsManager.Instance().GetCSCFilePath(sidstarAvlbCSVPath);
                csvcsvFilePath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().CSVCSVFileName());

                // CSV File
                debugText = string.Format("Trying to write CSV file: {0}", sidstarAvlbCSVPath);
                // The CSV and CSC files are each written only if absent, so an existing file is
                // never overwritten here.
                if (!System.IO.File.Exists(sidstarAvlbCSVPath))
                {
                    lsContents = Resources.sidstaravlbcsv;
                    System.IO.File.WriteAllText(sidstarAvlbCSVPath, lsContents);
                }

                // CSC File
                debugText = string.Format("Trying to write CSC file: {0}", sidstarAvlbCSCPath);
                if (!System.IO.File.Exists(sidstarAvlbCSCPath))
                {
                    lsCSCCont = Resources.sidstaravlbcsc;
                    System.IO.File.WriteAllText(sidstarAvlbCSCPath, lsCSCCont);
                }

                // CSVCSV File
                debugText = string.Format("Trying to Append CSVCSV file: {0}", csvcsvFilePath);
                // The CSVCSV list is only appended to and never created. If it is missing, this
                // step is skipped.
                if (System.IO.File.Exists(csvcsvFilePath))
                {
                    debugText = string.Format("Trying to Append CSVCSV file: {0} - reading existing file", csvcsvFilePath);
                    string fileContents = System.IO.File.ReadAllText(csvcsvFilePath);
                    // The search runs on lower-cased contents, and the name is appended only when
                    // it is not found, so repeated calls do not add it again.
                    if (fileContents.ToLower().IndexOf(MFileLocationsManager.Instance().SIDSTARAvlbFileName()) < 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        // The new name must start on its own line. Contents ending in CRLF are
                        // kept as they are; otherwise AppendLine adds a line break after them. For
                        // example, "a.csv" becomes "a.csv", a line break, the name and another
                        // line break.
                        if (fileContents.EndsWith("\r\n"))
                        {
                            sb.Append(fileContents);
                        }
                        else
                        {
                            sb.AppendLine(fileContents);
                        }

                        sb.AppendLine(MFileLocationsManager.Instance().SIDSTARAvlbFileName());

                        debugText = string.Format("Trying to Append CSVCSV file: {0} - writing file", csvcsvFilePath);
                        System.IO.File.WriteAllText(csvcsvFilePath, sb.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsNAVData - Unable to create new SID/STAR availability CSV file. " + debugText, ex);
            }
        }

        /// <summary>
        /// This method will update the existing SID STAR availability file to newly changed fields.
        /// </summary>
        /// <remarks></remarks>
        private void UpdateSIDSTARAvlbCSVFile()
        {
            string sidstarAvlbCSVPath;
            string sidstarAvlbCSCPath;
            string lsCSCCont;
            bool csvFileUpdated = false;

            try
            {
                sidstarAvlbCSVPath = MFileLocationsManager.Instance().GetCSVFilePath(m_CurrentUser, MFileLocationsManager.Instance().SIDSTARAvlbFileName());
                sidstarAvlbCSCPath = MFileLocationsManager.Instance().GetCSCFilePath(sidstarAvlbCSVPath);

                //add the new columns to the CSV file if it exists
                if (System.IO.File.Exists(sidstarAvlbCSVPath))
                {
                    // The file is loaded to inspect its header. Each column below is added only if
                    // it is missing, so once a file has been upgraded, later calls from Load
                    // change nothing.
                    CSVFile tCSVFile = new CSVFile();
                    tCSVFile.loadCSV(new FileInfo(sidstarAvlbCSVPath));
                    if (tCSVFile.ContainsColumn("FromToApt") == false)
                    {
                        tCSVFile.AddColumn("FromToAPT");
                        csvFileUpdated = true;
                    }
                    if (tCSVFile.ContainsColumn("Rwy") == false)
                    {
                        tCSVFile.AddColumn("Rwy");
                        csvFileUpdated = true;
                    }
                    if (tCSVFile.ContainsColumn("DOW") == false)
                    {
                        tCSVFile.AddColumn("DOW");
                        csvFileUpdated = true;
                    }
                    if (tCSVFile.ContainsColumn("ValidFrom") == false)
                    {
                        tCSVFile.AddColumn("ValidFrom");
                        csvFileUpdated = true;
                    }
                    if (tCSVFile.ContainsColumn("ValidTo") == false)
                    {
                        tCSVFile.AddColumn("ValidTo");
                        csvFileUpdated = true;
                    }
                    if (tCSVFile.ContainsColumn("Remarks") == false)
                    {
                        tCSVFile.AddColumn("Remarks");
                        csvFileUpdated = true;
                    }

                    //save file if updated
                    if (csvFileUpdated)
                    {
                        tCSVFile.saveCSV();
                    }
                }
                if (System.IO.File.Exists(sidstarAvlbCSCPath))
                {
                    //update with new csc file
                    string fileContents = System.IO.File.ReadAllText(sidstarAvlbCSCPath);
                    lsCSCCont = Resources.sidstaravlbcsc;
                    // The CSC file is compared with the resource only by its number of
                    // ';'-separated parts. For example, an existing file with 7 parts is replaced
                    // by a resource with 12, while a file with the same count but different text
                    // is kept.
                    if (fileContents.Split(new char[] { ';' }).Length != lsCSCCont.Split(new char[] { ';' }).Length)
                    {
                        System.IO.File.WriteAllText(sidstarAvlbCSCPath, lsCSCCont);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsNAVData - Unable to update SID/STAR availability CSV file", ex);
            }
        }
	}
}
