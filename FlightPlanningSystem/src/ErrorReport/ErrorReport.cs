using System;
using System.IO;
using System.Reflection;
using System.Threading;
using ASInterfaces.UserInterfaces;
using Ionic.Zip;
using SelnoTix.Utility.ASErrorHandling;

namespace FlightPlanningSystem.ErrorReport
{
    /// <summary>Why an error report is sent without the user asking for it.</summary>
    public enum ErrorReportType
    {
        UnexpectedShutdown,
        UnexpectedModuleClose,
    }

    /// <summary>What an automatic error report is about: the user it is sent for and why.</summary>
    public class ErrorReportDataObject
    {
        public ErrorReportDataObject(IUser user, ErrorReportType reportType)
        {
            User = user;
            ReportType = reportType;
        }

        public IUser User { get; }

        public ErrorReportType ReportType { get; }
    }

    /// <summary>
    /// The shutdown marker: the time of the last clean exit, cleared at each start, so an empty
    /// marker at start means the previous session ended unexpectedly.
    /// </summary>
    public static class ErrorReportHelper
    {
        public static bool LastPPS8ShutdownStateOK
        {
            get { return !string.IsNullOrEmpty(Properties.Settings.Default.PPS8ShutdownState); }
        }

        public static void SetPPS8ShutdownState(string state)
        {
            Properties.Settings.Default.PPS8ShutdownState = state;
            Properties.Settings.Default.Save();
        }
    }

    /// <summary>
    /// Sends an automatic error report: the log files zipped and uploaded to the error-feedback
    /// service on a background thread; ErrorHandlingDoneEvent tells the outcome.
    /// </summary>
    public class ErrorReportHandler
    {
        public delegate void ErrorHandlingDoneDelegate(string result);

        public event ErrorHandlingDoneDelegate ErrorHandlingDoneEvent;

        private readonly ASLog m_Log = ASLogManager.Instance.GetLogger(typeof(ErrorReportHandler));

        public void HandleErrorReport(ErrorReportDataObject data)
        {
            new Thread(() => ErrorHandlingDoneEvent?.Invoke(CreateAndSendErrorReport(data))) { Name = "ErrorReportHandler" + Guid.NewGuid(), IsBackground = true }.Start();
        }

        private string CreateAndSendErrorReport(ErrorReportDataObject data)
        {
            string zipPath = Path.Combine(Path.GetTempPath(), string.Format("FlightPlanningDebug {0:yyyy-MM-dd HH.mm.ss}.zip", DateTime.Now));
            try
            {
                using (var zip = new ZipFile())
                {
                    string logPath = LogFileHelper.GetLogFilePath();
                    if (Directory.Exists(logPath))
                        zip.AddDirectory(logPath, "Log files");
                    zip.Save(zipPath);
                }

                AssemblyName product = Assembly.GetExecutingAssembly().GetName();
                string subject = data.ReportType == ErrorReportType.UnexpectedShutdown ? "Unexpected shutdown of PPS8" : "Unexpected closing of a module";
                ErrorFileUploader.Instance().UploadErrorFile(new ErrorFileUploadRequest
                {
                    User = data.User,
                    FileName = zipPath,
                    ProductName = product.Name,
                    ProductVersion = product.Version.ToString(),
                    MachineName = Environment.MachineName,
                    ErrorSubject = subject,
                    ErrorText = "Error report sent automatically by a PPS8 client: " + subject,
                });
                return "Error report sent: " + subject;
            }
            catch (Exception ex)
            {
                m_Log.CriticalError("Error report not sent", ex);
                return "Error report not sent: " + ex.Message;
            }
            finally
            {
                File.Delete(zipPath);
            }
        }
    }
}
