/*
 * Resolves the directories and file paths legacy code uses for program files, program data, shared
 * company data, local profile data and temporary communication files, mostly by joining fixed
 * names to paths from the domain settings. Settings are captured once in the constructor, while a
 * few members read them again through EApplicationAccessor on each call. Assets and company data
 * lookups fall back to the current account when none is passed. GetCSVFilePath resolves CSV names,
 * possibly through the PPS8CSV.CSV listing, and creates missing CSV files from .csc templates via
 * CSVFileCreator.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using ASInterfaces.UserInterfaces;
using System;
using System.IO;

namespace SelnoTix.Legacy
{
    public class PPS8FileLocationsAdapter : IFileLocationsAdapter
    {
        private SelnoTix.Domain.ASInterfaces.SettingsInterfaces.IDomainSettings m_Settings;
        private SelnoTix.Utility.ASErrorHandling.ASLog logger;

        /// <summary>
        /// Both the logger and the settings are fetched here, and EApplicationAccessor throws if no
        /// application instance has been set yet.
        /// </summary>
        public PPS8FileLocationsAdapter()
        {
            logger = ASLogManager.Instance.GetLogger(typeof(PPS8FileLocationsAdapter));
            m_Settings = EApplicationAccessor.GenericInstance.ApplicationSettings;
        }

        #region IFileLocationsAdapter Members

        public string get_PPSDir(IAccount account)
        {
            throw new NotImplementedException();
        }

        public void set_PPSDir(IAccount account, string value)
        {
            throw new NotImplementedException();
        }

        public string PPSShareDirBase
        {
            get { return GetPPSShareDirBase(); }
        }

        public string get_AssetsDir(IAccount Account = null)
        {
            return GetAssetsDir(Account);
        }

        public void set_AssetsDir(IAccount Account = null, string value = null)
        {
            throw new NotImplementedException();
        }

        public string get_CompanyDataDir(IAccount Account = null)
        {
            return GetCompanyDataDir(Account);
        }

        public void set_CompanyDataDir(IAccount Account = null, string value = null)
        {
            throw new NotImplementedException();
        }
        #endregion


        private string GetPPSShareDirBase()
        {
            IAccount account = null;
            // The typed null local passes no account to the one-argument GetSharedDataDir. The
            // settings are read again through EApplicationAccessor instead of from m_Settings.
            return EApplicationAccessor.ApplicationInstance.GenericManagerRepository.ApplicationSettings.GetSharedDataDir(account).Path;
        }

        private string GetAssetsDir(IAccount Account = null)
        {
            // A null account is replaced by the current account before the lookup, so
            // get_AssetsDir() with no argument resolves the current account's assets folder.
            if (Account == null)
            {
              Account = MSettingsManager.Instance().GetCurrentAccount();
            }
            return EApplicationAccessor.ApplicationInstance.GenericManagerRepository.ApplicationSettings.GetSharedDataDir(PPSDataType.Assets, Account).Path;
        }

        private string GetCompanyDataDir(IAccount Account = null)
        {
            // Uses the same current-account fallback as GetAssetsDir, but for the company settings
            // folder.
            if (Account == null)
            {
              Account = MSettingsManager.Instance().GetCurrentAccount();
            }
            return EApplicationAccessor.ApplicationInstance.GenericManagerRepository.ApplicationSettings.GetSharedDataDir(PPSDataType.CompanySettings, Account).Path;
        }

        private int GetAccountIndex(string AccountString)
        {
            // The match ignores case through ToUpper, so "Third" and "THIRD" both give 3, and the
            // ten names map to 1 through 10. Any other text throws NotSupportedException, and a
            // null string throws NullReferenceException.
            switch (AccountString.ToUpper())
            {
                case "DEFAULT":
                    return 1;
                case "SECOND":
                    return 2;
                case "THIRD":
                    return 3;
                case "FOURTH":
                    return 4;
                case "FIFTH":
                    return 5;
                case "SIXTH":
                    return 6;
                case "SEVENTH":
                    return 7;
                case "EIGHTH":
                    return 8;
                case "NINTH":
                    return 9;
                case "TENTH":
                    return 10;
                default:
                    throw new NotSupportedException("Only Account values Default, Second, Third, Fourth, Fifth, Sixth, Seventh, Eighth, Ninth and Tenth allowed");
            }
        }

        public string DefaultDOC2CBDir()
        {
            return "C:\\CBUPLOAD";
        }

        public string PPSTempDir()
        {
            return TempCommunicationsFolder();
        }

        public string PPS2PDFTempDir()
        {
            // This is a PPSToTrayFiles subfolder of the temp communications folder that PPSTempDir
            // and Homepath also return. The path is only built here, not created.
            return Path.Combine(TempCommunicationsFolder(), "PPSToTrayFiles");
        }

        public string Homepath()
        {
            return TempCommunicationsFolder();
        }

        public string TempCommunicationsFolder()
        {
            return m_Settings.TempCommunicationsFolder.Path;
        }

        public string TempFlightlogsDir()
        {
            // Requires a current user with a current account. The path is that account's local
            // profile data folder plus Legacy\Flightlogs, joined by string concatenation.
            return m_Settings.GetLocalProfileDataDir(m_Settings.GetCurrentUser().CurrentAccount).Path + @"\Legacy\Flightlogs";
        }

        public string FlightlogsUploadDir()
        {
         // Built from PPSFileSystem.GetHomepath with a trailing backslash, not from the settings.
         return PPSFileSystem.GetHomepath() + "\\SelnoTix\\PPS6\\";
        }

        public string MetDir()
        {
            return m_Settings.METDataPath.Path;
        }

        public string WXDir()
        {
            return m_Settings.WXDataPath.Path;
        }

        public string PPSTrayLogDir()
        {
            // A missing user or account throws, whereas a missing local profile directory returns
            // an empty string. TrayLogXMLFilePath and DebugTxtFilePath turn that empty string into
            // an empty result.
            if(m_Settings.GetCurrentUser() == null || m_Settings.GetCurrentUser().CurrentAccount == null)
            {
               throw new Exception("CurrentUser or CurrentAccount not set");
            }

            var localUserDirectory = m_Settings.GetLocalProfileDataDir(m_Settings.GetCurrentUser().CurrentAccount);
            if(localUserDirectory == null)
            {
               return string.Empty;
            }


            return localUserDirectory.Path + @"\Legacy\Log";
        }

        public string CompanyGISDir(IAccount Account = null)
        {
            // Account is passed on unchanged, including null, with no current-account fallback.
            // CompanyConfigurationDir behaves the same way.
            return m_Settings.GetSharedDataDir(PPSDataType.Gis, Account).Path;
        }

        public string ProgramDataDir()
        {
           // ProgramDataDir maps to the CompanySettings data type under program data, not to a
           // root folder.
           return m_Settings.GetProgramDataDir(PPSDataType.CompanySettings).Path;
        }

        public string ProgramDataConfigurationDir()
        {
            return m_Settings.GetProgramDataDir(PPSDataType.Configuration).Path;
        }

        public string ProgramDataSignaturesDir()
        {
           return m_Settings.GetProgramDataDir(PPSDataType.Signatures).Path;
        }

        public string ProgramDataLogoDir()
        {
            return m_Settings.GetProgramDataDir(PPSDataType.Logo).Path;
        }

        public string ProgramDataGISDir()
        {
           return m_Settings.GetProgramDataDir(PPSDataType.Gis).Path;
        }

        public string CompanyConfigurationDir(IAccount Account = null)
        {
           return m_Settings.GetSharedDataDir(PPSDataType.Configuration, Account).Path;
        }

        public string EROPSCommDir(Guid UniqueFlightId)
        {
            string str = "";
            // The folder sits under the temp communications folder. Guid.Empty returns this
            // parent, and any other id gets a subfolder named by the Guid's default hyphenated
            // form, for example 3f2504e0-4f89-11d3-9a0c-0305e82c3301.
            ASDirectory Parent = new ASDirectory(m_Settings.TempCommunicationsFolder, "EROPSAlts Communication", true);
            if (UniqueFlightId == Guid.Empty)
            {
                return Parent.Path;
            }
            return new ASDirectory(Parent, UniqueFlightId.ToString(), true).Path;
        }

        public string PPSDOSProgramPath()
        {
            try
            {
                // Resolves the PPS Console folder under the program files path and returns it only
                // if it exists. PPSPriceCalcProgramPath and GetDOSPPSPath return this same folder.
                DirectoryInfo info = new DirectoryInfo(m_Settings.ProgramFilesPath.Path + @"\PPS Console");
                if (!info.Exists)
                {
                    throw new FileNotFoundException("The directory: " + info.FullName + " was not found",
                      info.FullName);
                }
                return info.FullName;
            }
            catch (Exception exception)
            {
                // Every failure, including the not-found case, is rethrown as a plain Exception
                // whose message is the original exception's ToString, so callers cannot catch
                // FileNotFoundException here.
                throw new Exception(exception.ToString());
            }
        }

        public string PPSPriceCalcProgramPath()
        {
            return PPSDOSProgramPath();
        }

        private string GetExeFilePath(string ExeFileName)
        {
            string str;
            // The directory object is concatenated directly, so the result depends on its string
            // form, whereas GetPPS8ProgramExeFilePath uses its Path property. A missing executable
            // throws FileNotFoundException. The five getters below share this check, while
            // GetPPS8ProgramExeFilePath and GetPPS8WizardExeFilePath only build the path.
            FileInfo info = new FileInfo(m_Settings.GetProgramFilesDir(PPSPrograms.PPS8Program) + @"\" + ExeFileName);
            if (info.Exists)
            {
                str = info.FullName;
            }
            else
            {
                throw new FileNotFoundException("The file: " + info.FullName + " was not found", info.FullName);
            }
            return str;
        }

        public string FastRoutingExeFilePath()
        {
            return this.GetExeFilePath("Fastrouting.exe");
        }

        public string GroupUploadExeFilePath()
        {
            return this.GetExeFilePath("GroupUpload.exe");
        }

        public string PPS32TrayExeFilePath()
        {
            return this.GetExeFilePath("PPS32Tray.exe");
        }

        public string LanraBexExeFilePath()
        {
            return this.GetExeFilePath("LanraBex.exe");
        }

        public string StoredRouteEditorExeFilePath()
        {
            return this.GetExeFilePath("StoredRouteEditor.exe");
        }

        public string GetPPS8ProgramExeFilePath()
        {
           return Path.Combine(m_Settings.GetProgramFilesDir(PPSPrograms.PPS8Program).Path, "FlightPlanningSystem.exe");
        }

        public string GetPPS8WizardExeFilePath()
        {
           // The wizard lookup reads the settings through EApplicationAccessor on each call
           // instead of using the captured m_Settings.
           return Path.Combine(EApplicationAccessor.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.PPS8ExtraWizard).Path,
            "PPS8Wizards.exe");
        }

        public string PPSLogFilePath()
        {
            throw new NotImplementedException();
        }

        public string TrayLogXMLFilePath()
        {
            // PPSTrayLogDir is evaluated twice, so its user and account checks, and the exceptions
            // they throw, apply to both calls.
            if (string.IsNullOrEmpty(PPSTrayLogDir()))
            {
                return string.Empty;
            }
            return Path.Combine(PPSTrayLogDir(), "PPSTrayLog.xml");
        }

        public string DebugTxtFilePath()
        {
            if (string.IsNullOrEmpty(PPSTrayLogDir()))
            {
                return string.Empty;
            }
            return Path.Combine(PPSTrayLogDir(), "debug.txt");
        }

        public string GetDOSPPSPath()
        {
            return PPSDOSProgramPath();
        }

        public string GetPPSProgramFiles()
        {
            return m_Settings.ProgramFilesPath.Path;
        }

        public void SaveDOSPPSPath(string PPSPath)
        {
        }

        public string LiveUpdateDownloadDir()
        {
            throw new NotImplementedException();
        }

        public string PPSClientXMLFilePath()
        {
           // Uses the current account's assets folder, because get_AssetsDir is called without an
           // account. group.cln and group.srv resolve the same way.
           return Path.Combine(this.get_AssetsDir(), "ppsclient.xml");
        }

        public void WritePPSDir_Txt(string PPSPath)
        {
        }

        public void CreatePPSDirectories()
        {
            // Creates the flight log and tray log folders if they are absent. Both need a current
            // user and account, so this throws without them.
            DirectoryInfo info = new DirectoryInfo(TempFlightlogsDir());
            if (!info.Exists)
            {
                info.Create();
            }
            info = new DirectoryInfo(PPSTrayLogDir());
            if (!info.Exists)
            {
                info.Create();
            }
        }

        public void CheckCreatePPSTempDir()
        {
        }


        public string GroupClnFilePath()
        {
           return Path.Combine(this.get_AssetsDir(), "group.cln");
        }

        public string GroupSrvFilePath()
        {
           return Path.Combine(this.get_AssetsDir(), "group.srv");
        }

        public string SpecialUploadZipFilePath()
        {
            throw new NotImplementedException("PPSTempDir not supported in PPS X");
        }

        public string DownloadNowFilePath()
        {
            throw new NotImplementedException("PPSTempDir not supported in PPS X");
        }

        public void SaveLiveupdateUpdateItems(string UpdateItems)
        {
            throw new NotImplementedException("PPSTempDir not supported in PPS X");
        }

        public void DeleteFastroutingResultFile()
        {
            // Deletes ATCOUT.PPS from the home path. File.Delete does nothing when the file is
            // absent, but it throws if the directory is missing.
            File.Delete(Path.Combine(PPSFileSystem.GetHomepath(), FastroutingResultFileName()));
        }

        public void DeletePriceCalcFile()
        {
            File.Delete(Path.Combine(PPSFileSystem.GetHomepath(), PriceCalcFileName()));
        }

        public void DeleteOFCInOutFiles()
        {
        }

        public string FastroutingResultFileName()
        {
            return "ATCOUT.PPS";
        }

        public string PriceCalcFileName()
        {
            return "PPSPRPAX.PPS";
        }

        public string OFCInFileName()
        {
            return "FIR.out";
        }

        public string OFCOutFileName()
        {
            return "PPSANC.out";
        }

        public string UserCodeCO6FilePath(IAccount Account)
        {
           // The account's UserCode profile folder is created on demand, and the returned file
           // path is not checked for existence. UserCodeXMLFilePath does the same for
           // USERCODE.xml.
           var dir = new DirectoryInfo(m_Settings.GetLocalProfileDataDir(PPSDataType.UserCode, Account).Path);

          if (!dir.Exists)
          {
             dir.Create();
          }

          return Path.Combine(dir.FullName, "UserCode.CO6");
        }

        public string UserCodeXMLFilePath(IAccount Account)
        {
           var dir = new DirectoryInfo(m_Settings.GetLocalProfileDataDir(PPSDataType.UserCode, Account).Path);

           if (!dir.Exists)
           {
              dir.Create();
           }

           return Path.Combine(dir.FullName, "USERCODE.xml");
        }

        public string EmailTxtFilePath()
        {
            // Resolves to ppstemp\email.txt under the temp communications folder, and the ppstemp
            // folder is not created here.
            return Path.Combine(PPSTempDir(), @"ppstemp\email.txt");
        }

        /// <summary>
        /// This is the name of the listing file that maps short CSV names to relative paths.
        /// GetCSVFilePath looks it up in the program data Configuration folder.
        /// </summary>
        public string CSVCSVFileName()
        {
            return "PPS8CSV.CSV";
        }

        public string EROPSAltTxtFileName()
        {
            return "EROPSAlt.txt";
        }

        public string EROPSAltIniFileName()
        {
            return "EROPSAlts.ini";
        }

        public string GetCSVFilePath(IUser User, string CSVFileName)
        {
            FileInfo info;
            // The listing file itself always resolves to the Configuration folder. This branch
            // also ends the recursion that GetCSVFileNameFromCSVCSV starts.
            if ((CSVFileName ?? "") == (CSVCSVFileName() ?? ""))
            {
              info = new FileInfo(Path.Combine(this.ProgramDataConfigurationDir(), CSVFileName));
            }
            else
            {
              // Forward slashes become backslashes, so "Reports/Data.csv" becomes
              // "Reports\Data.csv". A slash at index 0 is not replaced, because the test is > 0.
              if (CSVFileName.IndexOf(@"/") > 0)
                {
                    CSVFileName = CSVFileName.Replace(@"/", @"\");
                }

              // A name with a backslash after its first character is treated as a relative path
              // under the user's company data folder. A bare name is first looked up in the
              // listing file.
              info = CSVFileName.IndexOf(@"\") > 0 ? new FileInfo(Path.Combine(PPS2CBSettings.get_CompanyDataDir(User.CurrentAccount), CSVFileName))
                : new FileInfo(Path.Combine(PPS2CBSettings.get_CompanyDataDir(User.CurrentAccount), GetCSVFileNameFromCSVCSV(User, CSVFileName)));
            }

            // A missing CSV is created from its .csc template. CreateCSVFile throws if the
            // template is missing or invalid, so this method does too.
            if (!info.Exists)
            {
               logger.DebugFormat("The CSV file: {0} does not exist - trying to create file", info.FullName);

               CSVFileCreator creator = new CSVFileCreator(info);
               creator.CreateCSVFile();

               logger.DebugFormat("The CSV file: {0} has been created successfully", info.FullName);
            }

            return info.FullName;
        }

        private string GetCSVFileNameFromCSVCSV(IUser User, string CSVFileName)
        {
            string retVal = String.Empty;
            // Resolving the listing through GetCSVFilePath also creates it from PPS8CSV.csc when
            // it is absent.
            string sCSVCSVFile = GetCSVFilePath(User, CSVCSVFileName());
            try
            {
                FileInfo fiFile = new FileInfo(sCSVCSVFile);
                if (fiFile.Exists)
                {
                    try
                    {
                        StringReader oFile = new StringReader(File.ReadAllText(fiFile.FullName));
                        string line;
                        line = oFile.ReadLine();
                        while (line != null)
                        {
                            // The first line that equals the name, or contains a backslash
                            // followed by it, wins, ignoring case. For example, "data.csv" matches
                            // "Reports\Data.CSV". Without a match the result stays empty.
                            if ((line.ToLowerInvariant() ?? "") == (CSVFileName.ToLowerInvariant() ?? ""))
                            {
                                retVal = line;
                                break;
                            }
                            if (line.ToLowerInvariant().IndexOf(@"\" + CSVFileName.ToLowerInvariant()) >= 0)
                            {
                                retVal = line;
                                break;
                            }
                            line = oFile.ReadLine();
                        }
                    }
                    catch (Exception)
                    {
                        logger.InfoFormat("Error while trying to find CSV file name. Reading csv file names from {0}. File in question is {1}", sCSVCSVFile, CSVFileName);
                        // Read failures are logged with both names and then rethrown unchanged.
                        throw;
                    }
                }
                return retVal;
            }
            catch (ArgumentException aExcept)
            {
                // An ArgumentException from an invalid path is wrapped, with the original attached
                // as the inner exception.
                throw new Exception("CSV CSV file path is not in valid format!", aExcept);
            }
        }

        public string GetCSCFilePath(string CSVFileName)
        {
            string retVal = "";
            // Returns an empty string for null or empty names, names with no dot, or names whose
            // only dot is first, such as ".csv". "Report.csv" becomes Report.csc in the
            // Configuration folder that MFileLocationsManager reports.
            if (!string.IsNullOrEmpty(CSVFileName) && CSVFileName.LastIndexOf(".") > 0)
            {
                retVal = Path.Combine(MFileLocationsManager.Instance().ProgramDataConfigurationDir(), Path.GetFileNameWithoutExtension(CSVFileName) + ".csc");
            }
            return retVal;
        }
    }
}
