using System;
using System.IO;
using System.Management;
using ASConfiguration;
using System.Configuration;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using ASMessageBox = SelnoTix.UIUtilities.ASMessageBox;

namespace SelnoTix.FlightPlanning
{
    public class ExternalAppLauncher
    {
        IUser m_user;
        public ExternalAppLauncher()
        {

        }

        public ExternalAppLauncher(IUser user)
        {
            m_user = user;
        }

        private System.Collections.Generic.Dictionary<Guid, EFlightSpecification> m_EROPSSessions = new System.Collections.Generic.Dictionary<Guid, EFlightSpecification>();

        /// <summary>
        /// Callers may pass null, in which case the current user from the application settings is
        /// handed to the legacy editor instead.
        /// </summary>
        public void StartDOSFlightLogEditor(IUser user)
        {
            if (user == null)
            {
                user = EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
            }
            Legacy.Programs.StartFlightLogEditor(user);
        }
        /// <summary>
        /// Uses the same null fallback as StartDOSFlightLogEditor but starts the aircraft editor.
        /// </summary>
        public void StartDOSAircraftEditor(IUser user)
        {
            if (user == null)
            {
                user = EApplication.GenericInstance.ApplicationSettings.GetCurrentUser();
            }
            Legacy.Programs.StartAircraftEditor(user);
        }
        /// <summary>
        /// Resolves manualFileName relative to the manual data directory, so a name "x.pdf" in
        /// directory D becomes D\x.pdf, and starts that file with D as the working directory and no
        /// arguments.
        /// </summary>
        private void StartManual(string manualFileName)
        {
            DirectoryInfo di = new DirectoryInfo(EApplication.GenericInstance.ApplicationSettings.GetProgramDataDir(PPSDataType.PPS8Manual).Path);
            // The directory is checked first so that a missing folder is reported by its own path,
            // not as a missing file.
            if (!di.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Manual could not be opened. Reason: Directory {0} doesn't exist", di.FullName));
                return;
            }

            FileInfo fi = new FileInfo(Path.Combine(di.FullName, manualFileName));
            if (!fi.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Manual could not be opened. Reason: File {0} not found", fi.FullName));
                return;
            }
            else
            {
                Legacy.Programs.StartProgram(fi.FullName, di.FullName, "");
            }
        }
        /// <summary>
        /// Joins base address and category with a slash, so base "B" and category "faq" give
        /// "B/faq". A null or empty category, including one from a missing config key, opens the
        /// base address alone.
        /// </summary>
        private void ShowPPSHelpCenter(string categoryName)
        {
            string ppsHelpCenterBaseAddress = ConfigurationManager.AppSettings["PPSHelpCenterBaseAddress"];
            if (string.IsNullOrEmpty(categoryName))
            {
                Legacy.Programs.OpenInDefaultBrowser(ppsHelpCenterBaseAddress);
            }
            else
            {
                Legacy.Programs.OpenInDefaultBrowser(string.Format("{0}/{1}", ppsHelpCenterBaseAddress, categoryName));
            }

        }
        /// <summary>
        /// Each Show* method differs only in the config key that names its category. The value
        /// stored under that key, not the method name, decides which page opens.
        /// </summary>
        public void ShowPPSManuals()
        {
            string ppsCategoryName = ConfigurationManager.AppSettings["PPS8ManualCategory"];
            ShowPPSHelpCenter(ppsCategoryName);
        }
        public void ShowPPSTechFaq()
        {
            string ppsCategoryName = ConfigurationManager.AppSettings["PPS8Category"];
            ShowPPSHelpCenter(ppsCategoryName);
        }
        public void ShowPPSFlightPlanningFaq()
        {
            string ppsCategoryName = ConfigurationManager.AppSettings["FAQCategory"];
            ShowPPSHelpCenter(ppsCategoryName);
        }
        public void StartPPS8QuickReference()
        {
            throw new NotImplementedException("Document <" + "PPS8 QuickReference.pdf" + "> unknown!");
        }
        public void ShowBraraFenManuals()
        {
            string ppsCategoryName = ConfigurationManager.AppSettings["BraraFenManualCategory"];
            ShowPPSHelpCenter(ppsCategoryName);
        }
        public void ShowVideoTutorials()
        {
            string ppsCategoryName = ConfigurationManager.AppSettings["VideoTutorialsCategory"];
            ShowPPSHelpCenter(ppsCategoryName);
        }

        public void StartPPSSettingsManager()
        {
            // The directory comes from the program-files entry for the settings manager, not from
            // the manual data directory used by StartManual.
            DirectoryInfo di = new DirectoryInfo(EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.PPSSettingsManager).Path);
            if (!di.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Settings Manager could not be opened. Reason: Directory {0} doesn't exist", di.FullName));
                return;
            }
            FileInfo fi = new FileInfo(Path.Combine(di.FullName, "PPS8SettingsManager.exe"));
            if (!fi.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Settings Manager could not be opened. Reason: File {0} not found", fi.FullName));
                return;
            }
            else
            {
                Legacy.Programs.StartProgram(fi.FullName, di.FullName, "");
            }

        }

        /// <summary>
        /// xmlConfigName is passed unchanged as the argument string to the wizards executable.
        /// </summary>
        public void StartPPSWizard(string xmlConfigName)
        {
            DirectoryInfo di = new DirectoryInfo(EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.PPSWizards).Path);
            if (!di.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Settings Manager could not be opened. Reason: Directory {0} doesn't exist", di.FullName));
                return;
            }
            FileInfo fi = new FileInfo(Path.Combine(di.FullName, "PPS8Wizards.exe"));
            if (!fi.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Settings Manager could not be opened. Reason: File {0} not found", fi.FullName));
                return;
            }
            else
            {
                Legacy.Programs.StartProgram(fi.FullName, di.FullName, xmlConfigName);
            }

        }

        /// <summary>
        /// Performs the same directory and file lookup as StartPPSWizard and differs only in
        /// calling Legacy.Programs.StartElevatedProgram instead of StartProgram.
        /// </summary>
        public void StartElevatedPPSWizards(string xmlConfigName)
        {
            DirectoryInfo di = new DirectoryInfo(EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.PPSWizards).Path);
            if (!di.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Settings Manager could not be opened. Reason: Directory {0} doesn't exist", di.FullName));
                return;
            }
            FileInfo fi = new FileInfo(Path.Combine(di.FullName, "PPS8Wizards.exe"));
            if (!fi.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Settings Manager could not be opened. Reason: File {0} not found", fi.FullName));
                return;
            }
            else
            {
                Legacy.Programs.StartElevatedProgram(fi.FullName, di.FullName, xmlConfigName);
            }

        }

        /// <summary>
        /// Starts the tray executable with its own directory as the working directory and no
        /// arguments.
        /// </summary>
        public void StartPPSTray()
        {
            DirectoryInfo di = new DirectoryInfo(EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.PPSTray).Path);
            if (!di.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Tray program could not be opened. Reason: Directory {0} doesn't exist", di.FullName));
                return;
            }
            FileInfo fi = new FileInfo(Path.Combine(di.FullName, "PPS32Tray.exe"));
            if (!fi.Exists)
            {
                ASMessageBox.WpfMessageBox.Show(string.Format("The PPS Tray program could not be opened. Reason: File {0} not found", fi.FullName));
                return;
            }
            else
            {
                Legacy.Programs.StartProgram(fi.FullName, di.FullName, "");
            }

        }

        /// <summary>
        /// Matches by process name, which excludes the ".exe" extension, and counts only processes
        /// owned by the current user.
        /// </summary>
        public bool IsPPSTrayRunning()
        {
            return IsProcessRunning("PPS32TRAY");
        }

        public bool IsProcessRunning(string processName, bool onlyCurrentUserProcesses = true)
        {
            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcesses();

            foreach (System.Diagnostics.Process p in procs)
            {
                if (p.ProcessName.ToUpperInvariant() == processName.ToUpperInvariant())
                {
                    if (!onlyCurrentUserProcesses) return true;

                    string procOwner = GetProcessOwner(p.Id);
                    string currentUserName = Environment.UserDomainName + "\\" + Environment.UserName;
                    if (procOwner == currentUserName) return true;
                }
            }
            return false;
        }

        public string GetProcessOwner(int processId)
        {
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            string result = String.Empty;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                foreach (ManagementObject process in searcher.Get())
                {
                    // GetOwner fills this two-element array as output parameters: index 0 gets the
                    // user name and index 1 the domain, which is why they are joined in reverse
                    // order below.
                    string[] argList = new string[] { string.Empty, string.Empty };

                    // GetOwner's return value is a status code, and only 0 means the array was
                    // filled.
                    if (Convert.ToInt32(process.InvokeMethod("GetOwner", argList)) == 0)
                    {
                        return argList[1] + "\\" + argList[0];
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
