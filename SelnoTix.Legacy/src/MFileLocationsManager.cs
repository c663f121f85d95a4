using System;
using System.Linq;

using ASInterfaces.UserInterfaces;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// This class is responsible for defining any and all directories to be used.
    /// All instances of reading or writing to the filesystem must go through this class
    /// such that any changes we have to made to the directory structure of where
    /// things are saved can be done here, in one place.
    /// </summary>
    public class MFileLocationsManager
    {
        /// <summary>
        /// Every call except ProgramFilesDir and the four fixed CSV file names is forwarded to this
        /// adapter, so the adapter decides the actual paths.
        /// </summary>
        IFileLocationsAdapter m_Adapter;

        #region Singleton Methods
        /// <summary>
        /// Created lazily on the first call to Instance and kept for the life of the process.
        /// </summary>
        private static MFileLocationsManager m_Instance;

        private MFileLocationsManager()
        {
            // The adapter is chosen once, when the single instance is built, and is never replaced
            // afterwards.
            m_Adapter = GetFileLocationsAdapter();
        }

        private static object InstanceLock = new object();
        public static MFileLocationsManager Instance()
        {
            // The lock ensures that two threads calling Instance at the same time still end up
            // sharing one manager and one adapter.
            lock (InstanceLock)
            {
                if (m_Instance == null)
                {
                    m_Instance = new MFileLocationsManager();
                }
                return m_Instance;
            }
        }
        #endregion
        public string DefaultDOC2CBDir()
        {
            return m_Adapter.DefaultDOC2CBDir();
        }
        public string PPSTempDir()
        {
            return m_Adapter.PPSTempDir();
        }
        public string PPS2PDFTempDir()
        {
            return m_Adapter.PPS2PDFTempDir();
        }
        public string Homepath()
        {
            return m_Adapter.Homepath();
        }
        public string TempCommunicationsFolder()
        {
            return m_Adapter.TempCommunicationsFolder();
        }
        public string MetDir()
        {
            return m_Adapter.MetDir();
        }
        public string WXDir()
        {
            return m_Adapter.WXDir();
        }
        /// <summary>
        /// The result depends on the account passed in, so different accounts can resolve to
        /// different GIS folders.
        /// </summary>
        public string CompanyGISDir(IAccount Account)
        {
            return m_Adapter.CompanyGISDir(Account);
        }
        public string ProgramDataGISDir(){
            return m_Adapter.ProgramDataGISDir();
        }
        public string ProgramDataConfigurationDir()
        {
            return m_Adapter.ProgramDataConfigurationDir();
        }
        public string ProgramDataSignaturesDir()
        {
            return m_Adapter.ProgramDataSignaturesDir();
        }

        /// <summary>
        /// ProgramDataLogoDir will return the full path of the Logo folder in the Program Data directory.
        /// </summary>
        /// <returns>A string for the Logo directory location</returns>
        public string ProgramDataLogoDir()
        {
            return m_Adapter.ProgramDataLogoDir();
        }

        public string ProgramDataDir()
        {
            return m_Adapter.ProgramDataDir();
        }
        /// <summary>
        /// The result depends on the account passed in, so different accounts can resolve to
        /// different configuration folders.
        /// </summary>
        public string CompanyConfigurationDir(IAccount Account)
        {
            return m_Adapter.CompanyConfigurationDir(Account);
        }
        public string PPSTrayLogDir()
        {
            return m_Adapter.PPSTrayLogDir();
        }
        public string LiveUpdateDownloadDir()
        {
            return m_Adapter.LiveUpdateDownloadDir();
        }
        /// <summary>
        /// Each flight Guid gets its own communication folder, so two flights do not share EROPS
        /// files.
        /// </summary>
        public string EROPSCommDir(Guid UniqueFlightId)
        {
            return m_Adapter.EROPSCommDir(UniqueFlightId);
        }

        /// <summary>
        /// Gets the directory where the PPS programs are installed
        /// </summary>
        public string get_PPSDir(IAccount Account)
        {
            return m_Adapter.get_PPSDir(Account);
        }

        /// <summary>
        /// Sets the directory where the PPS programs are installed
        /// </summary>
        /// <remarks></remarks>
        public void set_PPSDir(IAccount Account, string value)
        {
            m_Adapter.set_PPSDir(Account, value);
        }

        public string PPSShareDirBase
        {
            get { return m_Adapter.PPSShareDirBase; }
        }
        /// <summary>
        /// Account defaults to null, and the adapter decides which folder to return in that case.
        /// </summary>
        public string get_AssetsDir(IAccount Account = null)
        {
            return m_Adapter.get_AssetsDir(Account);
        }
        /// <summary>
        /// Both arguments default to null, so a call with no arguments hands two nulls to the
        /// adapter.
        /// </summary>
        public void set_AssetsDir(IAccount Account = null, string value = null)
        {
            m_Adapter.set_AssetsDir(Account,value);
        }
        public string get_CompanyDataDir(IAccount Account = null)
        {
            return m_Adapter.get_CompanyDataDir(Account);
        }
        public void set_CompanyDataDir(IAccount Account = null, string value = null)
        {
            m_Adapter.set_CompanyDataDir(Account,value);
        }

 
        #region Public Directories
        /// <summary>
        /// ProgramFilesDir will return the directory in which program files are stored. 
        /// </summary>
        /// <returns>A string for the ProgramFilesDir directory</returns>
        public string ProgramFilesDir()
        {
            // DirectoryInfo.FullName returns an absolute path built from the system Program Files
            // folder, bypassing the adapter.
            return new System.IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)).FullName;
        }
      
        public string TempFlightlogsDir()
        {
            return m_Adapter.TempFlightlogsDir();
        }

        public string FlightlogsUploadDir()
        {
            return m_Adapter.FlightlogsUploadDir();
        }
        #endregion

        #region Public Filenames
        public string CSVCSVFileName() { return m_Adapter.CSVCSVFileName(); }
        public string EROPSAltTxtFileName() { return m_Adapter.EROPSAltTxtFileName(); }
        public string EROPSAltIniFileName() { return m_Adapter.EROPSAltIniFileName(); }
        #endregion

        #region Public Path Methods
       
        public string GetCSVFilePath(IUser User, string CSVFileName)
        {
            return m_Adapter.GetCSVFilePath(User, CSVFileName);
        }
        public string GetCSCFilePath(string CSVFileName)
        {
            return m_Adapter.GetCSCFilePath(CSVFileName);
        }
        #endregion

        #region Static helper methods
        public void CreatePPSDirectories()
        {
            m_Adapter.CreatePPSDirectories();
        }
        /// <summary>
        /// Check if a temp directory has been set in the registry.
        /// If so, then convert it to the new directory
        /// If not, then create it and set to the registry.
        ///   Check existence of PPS temporary directory, if not exist, create
        /// </summary>
        /// <remarks></remarks>
        public void CheckCreatePPSTempDir()
        {
            m_Adapter.CheckCreatePPSTempDir();
        }

        public void SaveLiveupdateUpdateItems(string UpdateItems)
        {
            m_Adapter.SaveLiveupdateUpdateItems(UpdateItems);
        }
        #endregion

        #region PPS8 related

        /// <summary>
        /// This method returns the path of the folder holding the PPS DOS programs
        /// </summary>
        /// <returns></returns>
        public string PPSDOSProgramPath()
        {
            // Rethrowing as a plain Exception keeps the original type and stack trace only as
            // message text, so callers cannot catch the specific exception type.
            try
            {
                return m_Adapter.PPSDOSProgramPath();
            }
            catch (Exception err1)
            {
                throw new Exception(err1.ToString());
            }
        }

        /// <summary>
        /// This method returns the full file path of the PriceCalc.exe
        /// </summary>
        /// <returns></returns>
        public string PPSPriceCalcProgramPath()
        {
            try
            {
                return m_Adapter.PPSPriceCalcProgramPath();
            }
            catch (Exception err2)
            {
                throw new Exception(err2.ToString());
            }
        }
        
        /// <summary>
        /// This method returns the full file path of the StoredRouteEditor.exe
        /// </summary>
        /// <returns></returns>
        public string StoredRouteEditorExeFilePath()
        {
            try
            {
                return m_Adapter.StoredRouteEditorExeFilePath();
            }
            catch (Exception strErr)
            {
                throw new Exception(strErr.ToString());
            }
        }

        /// <summary>
        /// This method returns the full file path of the LanraBex.exe
        /// </summary>
        /// <returns></returns>
        public string LanraBexExeFilePath()
        {
            try
            {
                return m_Adapter.LanraBexExeFilePath();
            }
            catch (Exception ppsCprErr)
            {
                throw new Exception(ppsCprErr.ToString());
            }
        }

        /// <summary>
        /// This method returns the full file path of the GroupUpload.exe
        /// </summary>
        /// <returns></returns>
        public string GroupUploadExeFilePath()
        {
            try
            {
                return m_Adapter.GroupUploadExeFilePath();
            }
            catch (Exception guErr)
            {
                throw new Exception(guErr.ToString());
            }
        }

        /// <summary>
        /// This method returns the full file path of the PPS.exe
        /// </summary>
        /// <returns></returns>
        public string GetPPS8ProgramExeFilePath()
        {
            try
            {
                return m_Adapter.GetPPS8ProgramExeFilePath();
            }
            catch (Exception err5)
            {
                throw new Exception(err5.ToString());
            }
        }
        /// <summary>
        /// This returns the same value as GetPPS8ProgramExeFilePath, because it calls the same
        /// adapter method.
        /// </summary>
        public string GetProgramFilesPath()
        {
            try
            {
                // Programs uses this path's folder as the working directory when it launches the
                // control panel, group upload, PPS and wizard programs.
                return m_Adapter.GetPPS8ProgramExeFilePath();
            }
            catch (Exception err5)
            {
                throw new Exception(err5.ToString());
            }
        }
        /// <summary>
        /// This method returns the full file path of the PPSwizard.exe
        /// </summary>
        /// <returns></returns>
        public string GetPPS8WizardExeFilePath()
        {
            try
            {
                return m_Adapter.GetPPS8WizardExeFilePath();
            }
            catch (Exception err6)
            {
                throw new Exception(err6.ToString());
            }

        }

        /// <summary>
        /// This method returns the full path of for the PPS log file
        /// </summary>
        /// <returns></returns>
        public string PPSLogFilePath()
        {
            try
            {
                return m_Adapter.PPSLogFilePath();
            }
            catch (Exception err6)
            {
                throw new Exception(err6.ToString());
            }
        }

        /// <summary>
        /// This method returns the Full Access File Path for the TrayLogXML File.
        /// </summary>
        /// <returns></returns>
        public string TrayLogXMLFilePath()
        {
            try
            {
                return m_Adapter.TrayLogXMLFilePath();
            }
            catch (Exception err7)
            {
                throw new Exception(err7.ToString());
            }
        }
        /// <summary>
        /// This method returns the full access file path for the PPSDeliveryWinRequest XML File.
        /// </summary>
        /// <returns></returns>
        public string PPSClientXMLFilePath()
        {
            try
            {
                return m_Adapter.PPSClientXMLFilePath();
            }
            catch (Exception err8)
            {
                throw new Exception(err8.ToString());
            }
        }
        /// <summary>
        /// This function returns the debug.txt file path
        /// </summary>
        /// <returns></returns>
        public string DebugTxtFilePath()
        {
            try
            {
                return m_Adapter.DebugTxtFilePath();
            }
            catch (Exception dErr)
            {
                throw new Exception(dErr.ToString());
            }
        }

        /// <summary>
        /// Returns the GroupClnFile full path from the %Temp% directory
        /// </summary>
        public string GroupClnFilePath()
        {
            return m_Adapter.GroupClnFilePath();
        }

        /// <summary>
        /// Returns the GroupSrvFile full path from the %Temp% directory
        /// </summary>
        public string GroupSrvFilePath()
        {
            return m_Adapter.GroupSrvFilePath();
        }

        /// <summary>
        /// Returns the SpecialUpload.zip full path from the %Temp% directory
        /// </summary>
        public string SpecialUploadZipFilePath()
        {
            return m_Adapter.SpecialUploadZipFilePath();
        }

        /// <summary>
        /// Returns the DownloadNow.txt full path from the %Temp% directory
        /// </summary>
        public string DownloadNowFilePath()
        {
            return m_Adapter.DownloadNowFilePath();
        }

        /// <summary>
        /// Returns the UserCode.xml full path from the %Temp% directory
        /// </summary>
        public string UserCodeXMLFilePath(IAccount Account)
        {
            return m_Adapter.UserCodeXMLFilePath(Account);
        }

        public string UserCodeCO6FilePath(IAccount Account)
        {
            return m_Adapter.UserCodeCO6FilePath(Account);
        }

        /// <summary>
        /// Returns the email.txt file path
        /// </summary>
        public string EmailTxtFilePath()
        {
            return m_Adapter.EmailTxtFilePath();
        }

        /// <summary>
        /// This method gets the full path of the FastROUTING.exe file.
        /// </summary>
        public string FastRoutingExeFilePath()
        {
            try
            {
                return m_Adapter.FastRoutingExeFilePath();
            }
            catch (Exception frErr)
            {
                throw new Exception(frErr.ToString());
            }
        }

        /// <summary>
        /// Returns the name of the fastrouting result filename
        /// </summary>
        public string FastroutingResultFileName()
        {
            return m_Adapter.FastroutingResultFileName();
        }

        /// <summary>
        /// Returns the name of the price calc file name
        /// </summary>
        public string PriceCalcFileName()
        {
            return m_Adapter.PriceCalcFileName();
        }

        /// <summary>
        /// Returns the name of the input file name for the OFC program
        /// </summary>
        public string OFCInFileName()
        {
            return m_Adapter.OFCInFileName();
        }

        /// <summary>
        /// Returns the name of the output file name for the OFC program
        /// </summary>
        public string OFCOutFileName()
        {
            return m_Adapter.OFCOutFileName();
        }

        /// <summary>
        /// Deletes the result file created by the FastRouting
        /// </summary>
        public void DeleteFastroutingResultFile()
        {
            m_Adapter.DeleteFastroutingResultFile();
        }

        /// <summary>
        /// Deletes the result file created by PPS Price Calc
        /// </summary>
        public void DeletePriceCalcFile()
        {
            m_Adapter.DeletePriceCalcFile();
        }

        /// <summary>
        /// Deletes the input and output file used by the OFC program
        /// </summary>
        public void DeleteOFCInOutFiles()
        {
            m_Adapter.DeleteOFCInOutFiles();
        }

        /// <summary>
        /// This method is used to get the filename of the SID/STAR availbility csv file.-ALL that this method does is return the file name which
        /// is not actually used anywhere. PPS8 Wizard accesses that file, but fixed name in the program (SIDSTARAvlb.csv) so even though the value is here not accessed anywhere in 
        /// the PPS8 Code.
        /// </summary>
        /// <returns></returns>
        public string SIDSTARAvlbFileName()
        {
            // This is a fixed name that does not depend on the adapter.
            return @"SIDSTARAvlb.csv";
        }

        /// <summary>
        /// This method is used to get the filename of the StdViaNotVia csv file.-ALL that this method does is return the file name which is not actually 
        /// used anywhere. PPS8 Wizard accesses that file, but fixed name in the program (StdViaNotVia.csv) so even though the value is here not accessed 
        /// anywhere in the PPS8 Code.
        /// </summary>
        /// <returns></returns>
        public string StdViaNotViaFileName()
        {
            return @"StdViaNotVia.csv";
        }

        /// <summary>
        /// This method is used to get the filename of the UserNav csv file.-ALL that this method does is return the file name which is not actually 
        /// used anywhere. PPS8 Wizard accesses that file, but fixed name in the program (UserNav.csv) so even though the value is here not accessed 
        /// anywhere in the PPS8 Code.
        /// </summary>
        /// <returns></returns>
        public string UserNavFileName()
        {
            return @"UserNav.csv";
        }

        /// <summary>
        /// This method is used to get the filename of the UserApt csv file.-ALL that this method does is return the file name which is not actually 
        /// used anywhere. PPS8 Wizard accesses that file, but fixed name in the program (UserApt.csv) so even though the value is here not accessed 
        /// anywhere in the PPS8 Code.
        /// </summary>
        /// <returns></returns>
        public string UserAptFileName()
        {
            return @"UserApt.csv";
        }

        /// <summary>
        /// Returns the path of the PPS IN DOS folder
        /// </summary>
        public string GetDOSPPSPath()
        {
            return m_Adapter.GetDOSPPSPath();
        }

        public void SaveDOSPPSPath(string PPSPath)
        {
            m_Adapter.SaveDOSPPSPath(PPSPath);
        }

        /// <summary>
        /// This method gets the folderpath in program files for the account. If the parent folder does not exist, it will
        /// look for a folder of the same name that does not contain with " (ICAOID)" in it.(PPS7 Folderpath);
        /// If no folder is found it will return blank
        /// </summary>
        public string GetPPSProgramFiles()
        {
            // PdfProgram appends "Flightplanning\" straight after this value, so the value is
            // expected to end with a path separator.
            return m_Adapter.GetPPSProgramFiles();
        }

        public void WritePPSDir_Txt(string PPSPath)
        {
             m_Adapter.WritePPSDir_Txt(PPSPath);
        }
        #endregion
        private IFileLocationsAdapter GetFileLocationsAdapter()
        {
            // Swapping the adapter here changes every path the manager returns.
            return new PPS8FileLocationsAdapter();

        }
    }
}
