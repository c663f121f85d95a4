/*
 * Builds a PDF through AS_PPSToPdf and then lets the caller open or print it. One constructor
 * turns text directly into a PDF using boolean permissions. The other takes its settings from a
 * Hashtable, or, when none is given, reads them from a parameter file in the PPS2PDF temp folder
 * where each line holds a name, a space and a value. AddParam checks parameter names against a
 * fixed list, and the file name must pass the character and ".pdf" checks. The type string then
 * decides which AS_PPSToPdf constructor is used. The written path is stored in g_sPdfFileName,
 * which PdfFullFileName and the launch and print methods read.
 */
using System;
using IO = System.IO;
using System.Collections;
using System.Diagnostics;
using SelnoTix.Legacy;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SELNOTIX
{
	public class AS_PPSToPdf_Creator
	{
		/// <summary>
		/// PdfType_StrToEnum matches the type text to these values without regard to case.
		/// </summary>
		public enum enPdfTypes
		{
			GeneralPPSTextFormatText,
			PPSFlightLog,
			FullATCICAOForm
		}

		#region Creating format type variables

		/// <summary>
		/// Holds the path that CreatePdfFile returned while the constructor ran.
		/// </summary>
		public string PdfFullFileName 
        {
            get { return g_sPdfFileName; }
        }
        private string g_sPdfFileName = "";

        /// <summary>
        /// Field initialisers run before either constructor body, so the temp folder is looked up
        /// once when the object is created, and both paths stay fixed for that instance.
        /// </summary>
        private string g_sParameterFileName = IO.Path.Combine(MFileLocationsManager.Instance().PPS2PDFTempDir(), "PPS2PdfP.txt");
        public string ParameterFullFileName { get { return g_sParameterFileName; } }

        private string g_sPPSTxtSrcFileName = IO.Path.Combine(MFileLocationsManager.Instance().PPS2PDFTempDir(), "PPSText.txt");
        public string PPSTxtSrcFullFileName { get { return g_sPPSTxtSrcFileName; } }
        
        private string g_sPPSDir = "";
        public string PPSDir { get { return g_sPPSDir; } }
   		#endregion 


		public AS_PPSToPdf_Creator(string sPPSDir, string sGeneralTerminalOrPPSText, float sgGraphicsTargetHeight = 0f, string sTargetDir = "", 
			bool boAllowPrint = true, bool boAllowEdit = true, bool boAllowCopy = true, bool boWatermarkTxt = false)
		{
			g_sPPSDir = sPPSDir;
			g_sPdfFileName = GeneratePdf(sGeneralTerminalOrPPSText, sPPSDir, sgGraphicsTargetHeight, sTargetDir, boAllowPrint,
				boAllowEdit, boAllowCopy, boWatermarkTxt);
		}

		public AS_PPSToPdf_Creator(string sPPSDir, bool boOverrideDefaultIfTargetDirSpecified, string sTargetDir = "", Hashtable @params = null)
		{
			Hashtable htAllParams;
			if (@params == null)
			{
			    htAllParams = GetValuesFromPPSParamsFile();
			} 
            else
			{
			    htAllParams = @params;
			}

			if (IsFileNameValid(htAllParams["sPdfFileName"].ToString()) && IsFileTypeExtensionPdf(htAllParams["sPdfFileName"].ToString()))
			{
				// Both sides are upper-cased, so "fullatcicaoform" also matches. Only this type
				// can proceed without PPSText.txt already being present in the temp folder.
				if (!(Strings.UCase(htAllParams["sPdfType"].ToString()) == Strings.UCase("FullATCICAOForm")))
				{
					if (!new IO.FileInfo(PPSTxtSrcFullFileName).Exists)
					{
						throw new Exception("PPS text source file not found:\r\n\r\n'" + this.PPSTxtSrcFullFileName + "'");
					}
				}
				g_sPPSDir = sPPSDir;

				g_sPdfFileName  = GeneratePdf(htAllParams, sPPSDir, sTargetDir);
			}

		}


        #region Generate PDF options

        /// <summary>
        /// Strings.Len gives 0 for both "" and null, so either one throws. The method either
        /// returns true or throws; it never returns false.
        /// </summary>
        public bool IsFileNameValid(string sFileName)
        {
            bool boFilenameisValid = false;
            if (Strings.Len(sFileName) <= 0)
            {
                throw new Exception("File name cannot be an empty string");
            }
            try
            {
                if (sFileName.IndexOfAny(IO.Path.GetInvalidFileNameChars()) > -1)
                {
                    throw new Exception("A file name cannot contain any of the following characters: " + @"\/*?" + '"' + "<>|");
                }
                boFilenameisValid = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return boFilenameisValid;
        }

        /// <summary>
        /// Compares the last four characters after lower-casing them. "Report.PDF" passes and
        /// "x.pdfx" fails. Strings.Right returns the whole string when it is shorter than four
        /// characters, so "pdf" fails. The method never returns false.
        /// </summary>
        public bool IsFileTypeExtensionPdf(string sFileName)
        {
            bool boFiletExtensionIsPdf = false;
            try
            {
                if (Strings.Right(Strings.LCase(sFileName), 4) != ".pdf")
                {
                    throw new Exception(@"File extension must be '.pdf'");
                }
                boFiletExtensionIsPdf = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return boFiletExtensionIsPdf;
        }

        /// <summary>
        /// Starts the shell "print" verb on the file, which needs UseShellExecute. The application
        /// the system associates with PDFs does the printing, and this method returns without
        /// waiting for it. It throws if no file path was stored.
        /// </summary>
        public void PrintPdfSilentlyViaDefaultReader()
        {
            if (!string.IsNullOrEmpty(this.g_sPdfFileName))
            {
                var process = new ProcessStartInfo()
                {
                    FileName = this.g_sPdfFileName,
                    Verb = "print",
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = true
                };
                Process p = Process.Start(process);
            }
            else
            {
                throw new Exception("No pdf file name");
            }
        }

        /// <summary>
        /// Passes the stored path to Process.Start and returns the same path. It throws when no
        /// path is stored.
        /// </summary>
        public string LaunchPdfInDefaultReader()
        {
            string sPdfPath = "";
            if (!string.IsNullOrEmpty(this.g_sPdfFileName))
            {
                System.Diagnostics.Process.Start(g_sPdfFileName);
                sPdfPath = this.g_sPdfFileName;
            }
            else
            {
                throw new Exception("No pdf file name");
            }
            return sPdfPath;
        }

        /// <summary>
        /// The whole file is trimmed and split on CRLF. InStr is 1-based, so in "sAP 0" the space
        /// is at 4, Substring(0, 3) gives "sAP" and Substring(4) gives "0". A line with no space
        /// becomes a name with an empty value. An empty file, or a blank line, yields the name "",
        /// which AddParam rejects.
        /// </summary>
        private Hashtable GetValuesFromPPSParamsFile()
        {
            Hashtable htParams = new Hashtable();
            if (new IO.FileInfo(this.g_sParameterFileName).Exists)
            {

                //read parameter file into a string
                string sAllLines = Strings.Trim(System.IO.File.ReadAllText(this.g_sParameterFileName));
                //populate Hashtable with a PPS parameter from each line
                //------get all parameters
                ArrayList olLines = new ArrayList();
                olLines.AddRange(Strings.Split(sAllLines, "\r\n", -1, CompareMethod.Binary));
                string sParamName = "";
                string sParamValue = "";
                int iSepIndex = 0;
                foreach (string _Line in olLines)
                {
                    iSepIndex = Strings.InStr(_Line, " ", CompareMethod.Binary);
                    if (iSepIndex == 0)
                    {
                        sParamName = _Line;
                        sParamValue = "";
                    }
                    else
                    {
                        sParamName = _Line.Substring(0, iSepIndex - 1);
                        sParamValue = _Line.Substring(iSepIndex);
                    }
                    AddParam(sParamName, sParamValue, ref htParams);
                }
            }
            else
            {
                throw new Exception("Parameter file not found:\r\n\r\n'" + this.ParameterFullFileName + "'");
            }
            return htParams;
        }

		/// <summary>
		/// Names match case-sensitively. Most names are stored under their own key, while sAP, sAE,
		/// sAC and sAW are stored as sAllowPrint, sAllowEdit, sAllowCopy and sAddWatermark.
		/// Hashtable.Add throws on a repeated name, and any unlisted name throws.
		/// sSpecialTargetFolder is not in the list, so it can only arrive in a Hashtable passed to
		/// the constructor.
		/// </summary>
		public void AddParam(string sParamName, string sParamValue, ref Hashtable htParams)
		{
			switch (sParamName) 
			{
				case "sPdfFileName":
				case "sPdfType":
				case "sPPSName":
					htParams.Add(sParamName, sParamValue);
					break;
				case "sDepAPT":
				case "sSTD":
				case "sDestAPT":
				case "sTOA":
				case "sATCID":
				case "sATCRule":
				case "sATCType":
				case "sATCNum":
				case "sATCWake":
				case "sATCEqui":
				case "sATCSSR":
				case "sATCDep" :
				case "sATCTime":
				case "sATCSpeed":
				case "sATCFL":
				case "sATCRoute":
				case "sATCDest":
				case "sATCEET":
				case "sATCAlt1":
				case "sATCAlt2":
				case "sATCInfo":
				case "sATCEndu":
				case "sATCPers":
				case "sATCRadi":
				case "sATCSurv":
				case "sATCJack":
				case "sATCDing":
				case "sATCCap":
				case "sATCCover":
				case "sATCColo":
				case "sATCAcco":
				case "sATCRem":
				case "sATCPIC":
					htParams.Add(sParamName, sParamValue);
					break;
				case "sAP":
				case "sAE":
				case "sAC":
				case "sAW":
					switch (sParamName)
					{
						case "sAP":
							htParams.Add("sAllowPrint", sParamValue);
							break;
						case "sAE":
							htParams.Add("sAllowEdit", sParamValue);
							break;
						case "sAC":
							htParams.Add("sAllowCopy", sParamValue);
							break;
						case "sAW":
							htParams.Add("sAddWatermark", sParamValue);
							break;
					}
					break;
				default:
					throw new Exception("PPS parameter file contains invalid parameter name:\r\n\r\n'" + sParamName + "'");
			}
		}

        /// <summary>
        /// Passes empty signature and logo strings, and an empty sTargetDir means My
        /// Documents\PPSToPdf.
        /// </summary>
        private string GeneratePdf(string sGeneralTerminalOrPPSText, string sPPSDir, float sgGraphicsTargetHeight = 0, string sTargetDir = "",
			bool boAllowPrint = true, bool boAllowEdit = true, bool boAllowCopy = true, bool boAddWatermark = false)
		{
            AS_PPSToPdf oPPStoPdf = new AS_PPSToPdf(sGeneralTerminalOrPPSText, "", "", sPPSDir, true, sgGraphicsTargetHeight,
                boAllowPrint, boAllowEdit, boAllowCopy, boAddWatermark);
			return oPPStoPdf.CreatePdfFile(sTargetDir);
        }

		/// <summary>
		/// Only "0" in sAllowPrint disables printing, and only "1" in sAddWatermark adds the
		/// watermark. This method does not read sAllowEdit or sAllowCopy, and it passes "1" for
		/// both. For the text and flight-log types the file name comes from sPdfFileName, and the
		/// folder comes from sTargetDir.
		/// </summary>
		public string GeneratePdf(Hashtable htAllParams, string sPPSDir, string sTargetDir = "")
		{
			string sPfdFileName = "";
			enPdfTypes ePdfType = PdfType_StrToEnum(htAllParams["sPdfType"].ToString());
			string sFileName = "";
			if (htAllParams["sPdfFileName"] != null) sFileName = htAllParams["sPdfFileName"].ToString();
			string sAllowPrint_Value0or1 = "1";
			if (htAllParams["sAllowPrint"] != null && htAllParams["sAllowPrint"].ToString() == "0") sAllowPrint_Value0or1 = "0";
			string sAddWatermark_Value0or1 = "0";
			if (htAllParams["sAddWatermark"] != null && htAllParams["sAddWatermark"].ToString() == "1") sAddWatermark_Value0or1 = "1";
			switch (ePdfType)
			{
				case enPdfTypes.GeneralPPSTextFormatText:
				case enPdfTypes.PPSFlightLog:
					try
					{
						AS_PPSToPdf oPPStoPdf = new AS_PPSToPdf(htAllParams["sPdfFileName"].ToString(), sPPSDir, sAllowPrint_Value0or1, "1", "1", sAddWatermark_Value0or1);
					    sPfdFileName = oPPStoPdf.CreatePdfFile(htAllParams, sTargetDir);
					}
					catch (Exception ex)
					{
					    throw ex;
					}
					break;
				case enPdfTypes.FullATCICAOForm:
					try
					{
						AS_PPSToPdf oPPStoPdf = new AS_PPSToPdf(htAllParams, sPPSDir);
						// The full form ignores sTargetDir and uses sSpecialTargetFolder instead.
						// A missing key converts to null, and ?? turns that into "", which selects
						// the default folder.
						sPfdFileName = oPPStoPdf.CreatePdfFile(htAllParams, Conversions.ToString(htAllParams["sSpecialTargetFolder"]) ?? "");
					}
					catch (Exception ex)
					{
					    throw ex;
					}
					break;
				default:
					throw new Exception("Unknown pdf file type:\r\n\r\n'" + htAllParams["sPdfType"].ToString() + "'");
			}
			return sPfdFileName;
		}

		/// <summary>
		/// Matching ignores case, so "ppsflightlog" gives PPSFlightLog. Any other text, including
		/// "", throws.
		/// </summary>
		public enPdfTypes PdfType_StrToEnum(string sTypeText)
		{
			enPdfTypes ePdfTypes = enPdfTypes.GeneralPPSTextFormatText;
			switch (Strings.UCase(sTypeText))
			{
				case var @case when @case == Strings.UCase("GeneralPPSTextFormatText"):
					ePdfTypes = enPdfTypes.GeneralPPSTextFormatText;
					break;
				case var case1 when case1 == Strings.UCase("PPSFlightLog"):
					ePdfTypes = enPdfTypes.PPSFlightLog;
					break;
				case var case2 when case2 == Strings.UCase("FullATCICAOForm"):
					ePdfTypes = enPdfTypes.FullATCICAOForm;
					break;
				default:
					throw new Exception("Invalid pdf type: '" + sTypeText + "'");
			}
			return ePdfTypes;
		}

		#endregion 


	}
}
