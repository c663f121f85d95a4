/*
 * Wraps an AS_FltInfoPdf document and writes it to disk as a PDF file. Each constructor registers
 * the DynamicPDF licence key and then builds the wrapped document from one of three inputs: text
 * with signature and logo images, permission flags given as "0"/"1" strings, or a Hashtable of
 * parameters. A CreatePdfFile overload then chooses a target folder, makes sure it exists, draws
 * the document into a file there and returns that file's full path. Dispose releases the wrapped
 * document, so callers should dispose of this object once the file has been written.
 */
using System;
using IO = System.IO;
using System.Collections;
using System.Data.SqlClient;
using SelnoTix.Legacy;
using Microsoft.VisualBasic;

namespace SELNOTIX
{
  
public class AS_PPSToPdf : IDisposable
{
    /// <summary>
    /// Set by whichever constructor ran, drawn by CreatePdfFile and released in Dispose; this
    /// instance owns it.
    /// </summary>
    private AS_FltInfoPdf g_oPdfDoc;

    public AS_PPSToPdf(string sGeneralTerminalOrPPSText, string sSignatureBase64, string sCompanyLogoBase64, string sPPSDir,
                       bool boParameterStringSource, float sgGraphicsTargetHeight = 0, bool boAllowPrint = true,
                       bool boAllowEdit = true, bool boAllowCopy = true, bool boAddWatermark = false)
    {
		// The key is registered before AS_FltInfoPdf is constructed, and each constructor does the
		// same.
		ceTe.DynamicPDF.Document.AddLicense(SelnoTixSettings.CeTeDynamicPdfLicenceKey);
		g_oPdfDoc = new AS_FltInfoPdf(sGeneralTerminalOrPPSText, sSignatureBase64, sCompanyLogoBase64, sPPSDir,
		                              sgGraphicsTargetHeight, 0f, boAllowPrint, boAllowEdit, boAllowCopy, boAddWatermark);
    }

    /// <summary>
    /// Only the exact string "0" turns print, edit or copy off, and only "1" turns the watermark
    /// on. Any other value, including "" or null, keeps the default, so sAllowPrint "false" still
    /// allows printing.
    /// </summary>
    public AS_PPSToPdf(string sFileName, string sPPSDir, string sAllowPrint_Value0or1 = "1",
                       string sAllowEdit_Value0or1 = "1", string sAllowCopy_Value0or1 = "1",
                       string sAddWatermark_Value0or1 = "0")
    {
		ceTe.DynamicPDF.Document.AddLicense(SelnoTixSettings.CeTeDynamicPdfLicenceKey);
		//--Initialise pdf permissions and watermark variables from the meaning non-standard calling values
		bool boAllowPrint = true;
        bool boAllowEdit = true;
        bool boAllowCopy = true;
        bool boAddWatermark = false;

        if (sAllowPrint_Value0or1 == "0") boAllowPrint = false;
        if (sAllowEdit_Value0or1 == "0") boAllowEdit = false;
        if (sAllowCopy_Value0or1 == "0") boAllowCopy = false;
        if (sAddWatermark_Value0or1 == "1") boAddWatermark = true;

        g_oPdfDoc = new AS_FltInfoPdf(true, sPPSDir, boAllowPrint, boAllowEdit, boAllowCopy, boAddWatermark);
    }

    public AS_PPSToPdf(Hashtable htAllParams, string sPPSDir)
    {
		ceTe.DynamicPDF.Document.AddLicense(SelnoTixSettings.CeTeDynamicPdfLicenceKey);
		g_oPdfDoc = new AS_FltInfoPdf(true, sPPSDir, htAllParams);
    }

    /// <summary>
    /// Returns the full path of the written file. The name is "PPS_To_PDF" plus a timestamp that
    /// stops at the second, so two calls in the same second to the same folder produce the same
    /// path.
    /// </summary>
    public string CreatePdfFile(string sTargetDir = "")
    {
        string sTargetDirFullPath = "";
        string sMyDocsDirFullPath = "";
        string sFileFullPath;

        // A null sTargetDir is not handled; reading Length on it throws. An empty string selects
        // the default folder below.
        if (sTargetDir.Length <= 0)
        {
            //My Documents path
            IO.DirectoryInfo oMyDocsInfo = null;
            try
            {
                oMyDocsInfo = new IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to create DirectoryInfo object for ''My Documents'' folder");
            }

            try
            {
                sMyDocsDirFullPath = oMyDocsInfo.FullName;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get path to ''My Documents'' folder");
            }
            //if the specified target folder does not exist, it will be created.
            //The default (My Docs) folder "PPSToPdf" is then used and it too, if non-existant, will be created.
            sTargetDirFullPath = sMyDocsDirFullPath + @"\PPSToPdf\";
        }

        //let the calling application decide where to save
        if (sTargetDir.Length > 0)
        {
            sTargetDirFullPath = sTargetDir;
            // A trailing backslash is added so the file name can be appended directly: "D:\Out"
            // becomes "D:\Out\", and "D:\Out\" is left as it is.
            if (sTargetDirFullPath.Substring(sTargetDirFullPath.Length - 1) != @"\") sTargetDirFullPath += @"\";
        }
        // The folder is created before Draw so that writing into a missing directory does not
        // fail.
        EnsureFldrExistance(sTargetDirFullPath); 

        sFileFullPath = sTargetDirFullPath + @"PPS_To_PDF" + DateTime.Now.ToString("_yyyyMMddHHmmss") + ".pdf";
        g_oPdfDoc.get_OutputDynPdfDoc(false).Draw(sFileFullPath);
        
        return sFileFullPath;

    }

    /// <summary>
    /// Chooses the folder the same way as the other overload but takes the file name verbatim from
    /// htAllParams["sPdfFileName"], with no timestamp. If that key is missing, ToString on null
    /// throws.
    /// </summary>
    public string CreatePdfFile(Hashtable htAllParams, string sTargetDir = "")
    {
        string sTargetDirFullPath = "";
        string sMyDocsDirFullPath = "";
        string sFileFullPath;

        if (sTargetDir.Length <= 0)
        {
            //My Documents path
            IO.DirectoryInfo oMyDocsInfo = null;
            try
            {
                oMyDocsInfo = new IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to create DirectoryInfo object for ''My Documents'' folder");
            }

            try
            {
                sMyDocsDirFullPath = oMyDocsInfo.FullName;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to get path to ''My Documents'' folder");
            }
            //if the specified target folder does not exist, it will be created.
            //The default (My Docs) folder "PPSToPdf" is then used and it too, if non-existant, will be created.
            sTargetDirFullPath = sMyDocsDirFullPath + @"\PPSToPdf\";
        }

        //let the calling application decide where to save
        if (sTargetDir.Length > 0)
        {
            sTargetDirFullPath = sTargetDir;
            if (sTargetDirFullPath.Substring(sTargetDirFullPath.Length - 1) != @"\") sTargetDirFullPath += @"\";
        }
        EnsureFldrExistance(sTargetDirFullPath); 

        sFileFullPath = sTargetDirFullPath + htAllParams["sPdfFileName"].ToString();
        g_oPdfDoc.get_OutputDynPdfDoc(false).Draw(sFileFullPath);
        
        return sFileFullPath;

    }

    /// <summary>
    /// Creates the folder, along with any missing parent folders, when it is absent. Any failure in
    /// the check or the creation is reported as one exception naming the path. The DirectoryInfo
    /// constructor runs outside the try, so a malformed path throws its own exception first.
    /// </summary>
    public void EnsureFldrExistance(string sFldrPath)
    {
        IO.DirectoryInfo oDirInfo = new IO.DirectoryInfo(sFldrPath);
        try
        {
            if (!oDirInfo.Exists)
            {
                IO.Directory.CreateDirectory(sFldrPath);
            }
        }
        catch (Exception ex)
        {
            throw new Exception("Folder existance problem:\r\n\r\n'" + sFldrPath + "'");
        }
    }


    #region IDisposable Members

    /// <summary>
    /// Only the managed AS_FltInfoPdf is released, and only when disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (g_oPdfDoc != null)
            {
                g_oPdfDoc.Dispose();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
}
