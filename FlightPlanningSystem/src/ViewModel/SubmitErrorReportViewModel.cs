/*
 * Builds a diagnostic package for the most recent communications session and uploads it. The work
 * is in two phases. On the calling thread, it picks a session folder whose flight file names a
 * known user and runs that folder's batch script to produce a QZ copy. On a new thread, it zips
 * the folder and the log files and hands the archive to the error-file uploader. Progress and
 * failures reach the user through BusyBoxMessage broadcasts on the default Messenger, and the
 * final message box is marshalled back to the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using ASConfiguration;
using GalaSoft.MvvmLight.Messaging;
using ASInterfaces.UserInterfaces;
using System.Diagnostics;
using SelnoTix.Utility.ASErrorHandling;
using FlightPlanningSystem.Messages;
using SelnoTix.Utility.ASIoUtility;
using System.Threading;
using SelnoTix.UIUtilities.ASMessageBox;
using GalaSoft.MvvmLight.Threading;
using System.Globalization;
using Ionic.Zip;
using Ionic.Zlib;

namespace FlightPlanningSystem.ViewModel
{
    public class SubmitErrorReportViewModel
    {
        /// <summary>
        /// Only used as the ProductName and ProductVersion of the upload request built in
        /// CreateAndUploadErrorFile.
        /// </summary>
        private string ApplicationTitleString { get; }
        private string ApplicationVersionString { get; }

        public SubmitErrorReportViewModel(string applicationTitleString, string applicationVersionString)
        {
            this.ApplicationTitleString = applicationTitleString;
            this.ApplicationVersionString = applicationVersionString;
        }

        /// <summary>
        /// Failures in the synchronous phase are logged but do not stop the flow, so the background
        /// thread is still started with a possibly null folder info. CreateAndUploadErrorFile then
        /// logs that case and returns.
        /// </summary>
        public void CreateAndSendErrorReport()
        {
            CommunicationsFolderInfo communicationsFolderInfo;
            try
            {
                // The busy box is shown first and its text is updated at each step, so the user
                // sees progress while the synchronous folder search and batch run block this
                // thread.
                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes. \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).DebugFormat("Preparing debug data - Finding Communications folder");

                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes - Finding Communications folder. \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
                // A null result means the temp folder is missing, has no sub-directories, or none
                // of its ten newest sub-directories yields a known user.
                communicationsFolderInfo = this.GetCommunicationsFolderInfo();
                if (communicationsFolderInfo == null)
                {
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Error preparing debug data - Communications folder not found");
                }

                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).DebugFormat("Preparing debug data - Creating error file (QZ dump)");
                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes - Creating error file (QZ dump). \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
                // Short-circuiting on null keeps CreateQZErrorDump from being called without a
                // folder.
                if (communicationsFolderInfo == null || !this.CreateQZErrorDump(communicationsFolderInfo.Folder))
                {
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Error preparing debug data - Could not create QZError dump");
                }

                // Zipping and uploading can take long, so they run off the calling thread; the
                // thread name gets a GUID suffix so repeated reports get distinct names.
                new Thread(() =>
                {
                    try
                    {
                        Messenger.Default.Send(new BusyBoxMessage
                        {
                            ShouldShow = true,
                            Message = "Gathering and compressing data for debug purposes - Uploading error file. \nThis may take a while. Please wait.",
                            Title = "Preparing debug data"
                        });
                        // Everything inside this call is caught and the busy box is hidden there;
                        // this catch covers what escapes it, such as the progress Send above.
                        CreateAndUploadErrorFile(communicationsFolderInfo);
                    }
                    catch (Exception e)
                    {
                        ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("An error occurred during generation or upload of error report. " + e);
                        Messenger.Default.Send(new BusyBoxMessage { ShouldShow = false });
                    }
                })
                { Name = "MainViewModel.CreateAndUploadErrorFile" + Guid.NewGuid() }.Start();
            }
            catch (Exception e)
            {
                // This catch only sees exceptions from the synchronous phase; exceptions on the
                // new thread are handled inside its lambda.
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("An error occurred during generation of error report. " + e);
                Messenger.Default.Send(new BusyBoxMessage { ShouldShow = false });
            }
        }

        private CommunicationsFolderInfo GetCommunicationsFolderInfo()
        {
            // The path comes from application settings.
            var tempPPSCommunicationsDir = new DirectoryInfo(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.TempPPSCommunicationsFolder.Path);
            if (!tempPPSCommunicationsDir.Exists)
            {
                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes - Temp PPS Communications folder not found. \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Gathering and compressing data for debug purposes - Temp PPS Communications folder not found.");
                return null;
            }

            // An empty folder is reported separately from a missing one, so the log shows which
            // case occurred.
            if (!tempPPSCommunicationsDir.GetDirectories().Any())
            {
                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes - Temp PPS Communications folder does not contain any sub-directories. \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Gathering and compressing data for debug purposes - Temp PPS Communications folder does not contain any sub-directories.");
                return null;
            }

            var retVal = new List<CommunicationsFolderInfo>();
            // Only the ten newest sub-directories by creation time are inspected. For example,
            // with 12 sub-directories the two oldest are never read, even if only they contain a
            // matching flight file.
            foreach (var commFolder in tempPPSCommunicationsDir.GetDirectories().OrderByDescending(d => d.CreationTime).Take(10))
            {
                var curCommFolderInfo = new CommunicationsFolderInfo { User = this.GetUserFromGuidCommunicationsFolder(commFolder), Folder = commFolder };
                // Folders whose flight file does not resolve to an installed user are dropped, so
                // an upload request always carries a user.
                if (curCommFolderInfo.User != null)
                {
                    retVal.Add(curCommFolderInfo);
                }
            }
            if (retVal.Any())
            {
                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes - latest possible guid folders found in Temp PPS Communications folder. \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
            }

            // The list may be empty here, in which case SelectCommFolder returns null and no
            // "selected" message is sent.
            var selectedCommFolder = this.SelectCommFolder(retVal);
            if (selectedCommFolder != null)
            {
                Messenger.Default.Send(new BusyBoxMessage
                {
                    ShouldShow = true,
                    Message = "Gathering and compressing data for debug purposes - selected guid folder found in Temp PPS Communications folder. \nThis may take a while. Please wait.",
                    Title = "Preparing debug data"
                });
            }

            return selectedCommFolder;
        }

        /// <summary>
        /// Selects the most probably comm folder we tried to gather.
        /// </summary>
        private CommunicationsFolderInfo SelectCommFolder(IEnumerable<CommunicationsFolderInfo> communicationsFolderInfoList)
        {
            // Null or empty input yields null, which callers treat as "no folder found".
            if (communicationsFolderInfoList == null || !communicationsFolderInfoList.Any())
            {
                return null;
            }
            // Re-sorts by creation time and takes the newest. If the newest folder had no user and
            // was dropped, the next-newest survivor is chosen.
            return communicationsFolderInfoList.OrderByDescending(fi => fi.Folder.CreationTime).First();
        }

        /// <summary>
        /// Walks the fixed path "Input Data" then "PPS Input backups" then the first *.flt file,
        /// returning null at the first level that is absent.
        /// </summary>
        private IUser GetUserFromGuidCommunicationsFolder(DirectoryInfo guidDirectory)
        {
            if (guidDirectory == null)
            {
                return null;
            }
            var inputDataDir = guidDirectory.GetDirectories("Input Data").FirstOrDefault();
            if (inputDataDir == null)
            {
                return null;
            }
            var ppsInputBackupsDir = inputDataDir.GetDirectories("PPS Input backups").FirstOrDefault();
            if (ppsInputBackupsDir == null)
            {
                return null;
            }
            // If several .flt files exist, only the first returned by the file system is read.
            var fltFile = ppsInputBackupsDir.GetFiles("*.flt").FirstOrDefault();

            if (fltFile == null)
            {
                return null;
            }
            return this.GetUserFromFLTFile(fltFile);
        }

        private IUser GetUserFromFLTFile(FileInfo fltFile)
        {
            if (fltFile == null)
            {
                return null;
            }

            // Reads the whole file and scans it line by line until the first account line is
            // found.
            var fileText = File.ReadAllText(fltFile.FullName);
            var accountName = String.Empty;
            using (var sr = new StringReader(fileText))
            {
                var line = sr.ReadLine();
                while (line != null)
                {
                    // The prefix match ignores case; the remainder of the line is taken as the
                    // account name, so a line "CBUSER;abc" gives "abc".
                    if (line.StartsWith("CBUSER;", true, CultureInfo.InvariantCulture))
                    {
                        accountName = line.Replace("CBUSER;", "");
                        break;
                    }

                    line = sr.ReadLine();
                }
            }
            // The current user is checked first, so the installed-users list is only searched when
            // the account belongs to someone else.
            if (ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser.CurrentAccount.Name == accountName)
            {
                return ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentUser;
            }
            else
            {
                // Returns null when no installed user has this account name, which makes the
                // caller discard the folder.
                return ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().FirstOrDefault(u => u.CurrentAccount.Name == accountName);
            }
        }

        /// <summary>
        /// Returns true only when the QzOPENCopy directory exists after the batch run, so success
        /// is judged by the output the script leaves behind.
        /// </summary>
        private bool CreateQZErrorDump(DirectoryInfo communicationsGuidFolder)
        {
            var ppsTempSubDir = communicationsGuidFolder.GetDirectories("PPSTempData").FirstOrDefault();
            if (ppsTempSubDir == null)
            {
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).DebugFormat("An error occurred during qz dump generation - ppsTempSubDir is null");
                return false;
            }
            // Existing output directories are removed first; otherwise the presence check after
            // the run could succeed on leftovers from an earlier run.
            const string qzCopyOutputDirName = "QzOPENCopy";
            if (ppsTempSubDir.GetDirectories(qzCopyOutputDirName).Any())
            {
                var dirsToDelete = new List<string>();
                // The names are collected before deleting so the deletion does not run while the
                // directory listing is being walked.
                foreach (var dir in ppsTempSubDir.GetDirectories(qzCopyOutputDirName))
                {
                    dirsToDelete.Add(dir.FullName);
                }
                foreach (var dir in dirsToDelete)
                {
                    Directory.Delete(dir, true);
                }
            }

            var qzCopyFile = ppsTempSubDir.GetFiles("qzOPENCopy.bat").FirstOrDefault();
            if (qzCopyFile == null)
            {
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).DebugFormat("An error occurred during qz dump generation - qzCopyFile is null");
                return false;
            }
            // Shell execution is used to launch the .bat file directly.
            var proc = new Process { StartInfo = { FileName = qzCopyFile.FullName, UseShellExecute = true } };
            proc.Start();
            // Waits at most 10 seconds. The output check below runs whether or not the script has
            // finished by then.
            proc.WaitForExit(10000);

            if (!ppsTempSubDir.GetDirectories(qzCopyOutputDirName).Any())
            {
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).DebugFormat("An error occurred during qz dump generation - QzOPENCopy directory not found in PPSTemp sub dir");
                return false;
            }
            return true;
        }

        private void CreateAndUploadErrorFile(CommunicationsFolderInfo communicationsFolderInfo)
        {
            try
            {
                // Each early return still passes through the finally block, which hides the busy
                // box.
                if (communicationsFolderInfo == null)
                {
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("An error occurred during generation or upload of error report - communicationsFolderInfo is null");
                    return;
                }

                if (communicationsFolderInfo.User == null)
                {
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("An error occurred during generation or upload of error report - user is null");
                    return;
                }

                // One GUID names the temp directory, the zip file and the folder entry inside the
                // archive, so each report gets its own paths.
                var TEMPdirName = Guid.NewGuid().ToString();
                var errorFilePath = Path.Combine(new ASDirectory(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetUserTempDir(), TEMPdirName, true).Name, TEMPdirName + ".zip");

                // The folder is checked after the temp directory is created, so a failure here can
                // leave an empty temp directory behind.
                if (communicationsFolderInfo.Folder == null || !communicationsFolderInfo.Folder.Exists)
                {
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("An error occurred during generation or upload of error report - guid communication folder is null or does not exist");
                    return;
                }

                FileInfo errorZipFile = null;
                // Disposing the ZipFile after Save releases its resources before the archive is
                // checked and uploaded.
                using (var zip = new ZipFile())
                {
                    zip.CompressionLevel = CompressionLevel.Level6;
                    // The communications folder is stored under the GUID name, keeping it apart
                    // from the "Log files" entry.
                    zip.AddDirectory(communicationsFolderInfo.Folder.FullName, TEMPdirName);
                    // The log directory is optional; a missing one only leaves the logs out of the
                    // archive.
                    if (Directory.Exists(LogFileHelper.GetLogFilePath()))
                    {
                        zip.AddDirectory(LogFileHelper.GetLogFilePath(), "Log files");
                    }
                    zip.Save(errorFilePath);
                    errorZipFile = new FileInfo(errorFilePath);
                }

                // Confirms that Save actually produced the file before it is uploaded.
                if (errorZipFile == null || !errorZipFile.Exists)
                {
                    ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("An error occurred during generation or upload of error report - errorZipFile is null");
                    return;
                }

                // The user comes from the flight file of the selected folder, not necessarily the
                // current user.
                var uploadRequest = new ErrorFileUploadRequest
                {
                    User = communicationsFolderInfo.User,
                    FileName = errorZipFile.FullName,
                    ProductName = this.ApplicationTitleString,
                    MachineName = System.Environment.MachineName,
                    ProductVersion = this.ApplicationVersionString,
                    ErrorSubject = "Error report from PPS8",
                    ErrorText = "Error report uploaded manual from a PPS8 client"
                };

                // Any exception from the upload falls to the catch below, which shows an error box
                // instead of the success box.
                ErrorFileUploader.Instance().UploadErrorFile(uploadRequest);

                // The busy box is hidden before the modal success box so the two do not overlap;
                // the finally block sends the same message again, which is harmless.
                Messenger.Default.Send(new BusyBoxMessage { ShouldShow = false });
                // This runs on the background thread, so the WPF message box is shown through the
                // UI dispatcher. Invoke blocks this thread until the box is closed.
                DispatcherHelper.UIDispatcher.Invoke(new System.Action(() => WpfMessageBox.Show("Data for debug purposes has successfully been gathered and uploaded.", EApplication.GenericInstance.ApplicationSettings.CurrentAppName, MessageBoxButton.OK)));
            }
            catch (Exception e)
            {
                // The message text is built before the lambda, so only the exception message, not
                // the full exception, is shown to the user.
                string errorMessage = "Error during gathering and upload of error data. \n" + e.Message;
                ASLogManager.Instance.GetLogger(typeof(MainViewModel)).CriticalError("Error during gathering and upload of error data. {0}", e);
                DispatcherHelper.UIDispatcher.Invoke(new System.Action(() => WpfMessageBox.Show(errorMessage, EApplication.GenericInstance.ApplicationSettings.CurrentAppName, MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Error)));
            }
            finally
            {
                // Runs on every exit path, including the early returns above, so the busy box
                // never stays visible after this method ends.
                Messenger.Default.Send(new BusyBoxMessage { ShouldShow = false });
            }
        }
    }
}
