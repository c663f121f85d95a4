/*
 * Resolves the folders, file paths and file names the application uses, and creates or clears some
 * of them. Per-account folders take an account, mostly as an optional argument, while fixed
 * locations are parameterless methods. Name methods return a bare file name and path methods a
 * full location. The Delete methods remove generated result and exchange files.
 */
using System;

namespace ASInterfaces.UserInterfaces
{
    public interface IFileLocationsAdapter
    {
        string get_PPSDir(IAccount account);
        void set_PPSDir(IAccount account, string value);
        string PPSShareDirBase { get; }
        /// <summary>
        /// Account defaults to null, so a caller may omit it, and the implementation decides what a
        /// null account resolves to.
        /// </summary>
        string get_AssetsDir(IAccount Account = null);
        /// <summary>
        /// Both parameters are optional, so set_AssetsDir() compiles with a null account and a null
        /// value; pass both explicitly when storing a folder.
        /// </summary>
        void set_AssetsDir(IAccount Account = null, string value = null);
        string get_CompanyDataDir(IAccount Account = null);
        void set_CompanyDataDir(IAccount Account = null, string value = null);
        string DefaultDOC2CBDir();
        string PPSTempDir();
        string PPS2PDFTempDir();
        string Homepath();
        string TempCommunicationsFolder();
        string TempFlightlogsDir();
        string FlightlogsUploadDir();
        string MetDir();
        string WXDir();
        string PPSTrayLogDir();
        string CompanyGISDir(IAccount Account = null);
        string ProgramDataDir();
        string ProgramDataConfigurationDir();
        string ProgramDataSignaturesDir();
        string ProgramDataLogoDir();
        string ProgramDataGISDir();
        string CompanyConfigurationDir(IAccount Account = null);
        /// <summary>
        /// Returns a folder keyed by a flight's GUID rather than by account.
        /// </summary>
        string EROPSCommDir(Guid UniqueFlightId);
        string PPSDOSProgramPath();
        string PPSPriceCalcProgramPath();
        string FastRoutingExeFilePath();
        string GroupUploadExeFilePath();
        string PPS32TrayExeFilePath();
        string LanraBexExeFilePath();
        string StoredRouteEditorExeFilePath();
        string GetPPS8ProgramExeFilePath();
        string GetPPS8WizardExeFilePath();
        string PPSLogFilePath();
        string TrayLogXMLFilePath();
        string DebugTxtFilePath();
        string GetDOSPPSPath();
        string GetPPSProgramFiles();
        void SaveDOSPPSPath(string PPSPath);
        string LiveUpdateDownloadDir();
        string PPSClientXMLFilePath();
        void WritePPSDir_Txt(string PPSPath);
        /// <summary>
        /// CreatePPSDirectories and CheckCreatePPSTempDir return nothing, so they give no result
        /// value for callers to check.
        /// </summary>
        void CreatePPSDirectories();
        void CheckCreatePPSTempDir();
        string GroupClnFilePath();
        string GroupSrvFilePath();
        string SpecialUploadZipFilePath();
        string DownloadNowFilePath();
        void SaveLiveupdateUpdateItems(string UpdateItems);
        void DeleteFastroutingResultFile();
        void DeletePriceCalcFile();
        void DeleteOFCInOutFiles();
        string FastroutingResultFileName();
        string PriceCalcFileName();
        string OFCInFileName();
        string OFCOutFileName();
        string UserCodeCO6FilePath(IAccount Account);
        string UserCodeXMLFilePath(IAccount Account);
        string EmailTxtFilePath();
        string CSVCSVFileName();
        string EROPSAltTxtFileName();
        string EROPSAltIniFileName();
        string GetCSVFilePath(IUser User, string CSVFileName);
        string GetCSCFilePath(string CSVFileName);
    }
}
