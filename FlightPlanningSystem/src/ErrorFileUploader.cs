/*
 * Uploads an error report and its attached file to an error-feedback web service. UploadErrorFile
 * first runs the request through the logging field checks. It then asks the service for an error
 * id and streams the file as base64 chunks under that id; the chunk size comes from app settings.
 * Finally it confirms that the bytes sent match the file length and asks the service to save the
 * file under the id. Every exception raised on this path is logged as critical and rethrown to the
 * caller. One shared uploader is created lazily through Instance().
 */
using System;
using System.Configuration;
using System.IO;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using ASInterfaces.UserInterfaces;

namespace FlightPlanningSystem
{
    public class ErrorFileUploader
    {
        private static ErrorFileUploader s_Instance;
        private readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(ErrorFileUploader));
        protected ErrorFileUploader() { }

        public static ErrorFileUploader Instance()
        {
            // The instance is created on the first call, and later calls return that same object.
            return s_Instance ?? (s_Instance = new ErrorFileUploader());
        }

        public void UploadErrorFile(ErrorFileUploadRequest request)
        {
            try
            {
                ValidateErrorFileUploadRequest(request);

                // This exception reaches the catch below, so offline mode is logged as critical
                // and surfaces to the caller.
                if (Settings.OfflineModeEnabled)
                    throw new Exception("Offline mode enabled!");

                using (IErrorFeedbackService serverWebService = WebServiceFactoryFacade.GetErrorFeedbackService())
                {
                    long errorId = serverWebService.GetErrorId(request.User.UserName.UserName,
                        request.User.CurrentAccount.Name,
                        request.MachineName,
                        request.ErrorSubject, request.ErrorText,
                        string.Format("{0} v. {1}", request.ProductName, request.ProductVersion));

                    // A non-positive id ends the upload quietly with only a debug log, and no
                    // exception reaches the caller, unlike the later failures.
                    if (errorId <= 0)
                    {
                        s_Log.Debug("Error uploading ErrorFile (The errorId returned from the service was less than 1)");
                        return;
                    }

                    int chunkSize = GetFileUploadChunkSize();
                    var info = new FileInfo(request.FileName);

                    // Example: a 150000-byte file with the default 60000-byte chunk gives 2 full
                    // chunks and 30000 remaining bytes, so the file goes out in three
                    // SendErrorFile calls.
                    int numberOfFullChunks = (int)info.Length / chunkSize;
                    int remainingBytesInLastChunk = (int)(info.Length % chunkSize);

                    int bytesWritten = 0;
                    using (FileStream sourceFileStream = File.Open(request.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var buffer = new byte[chunkSize];

                        for (int currentChunk = 0; currentChunk < numberOfFullChunks; currentChunk++)
                        {
                            // Each full chunk is read into the one reused buffer and sent under
                            // the same errorId. Chunks therefore go out in file order.
                            sourceFileStream.Read(buffer, 0, buffer.Length);
                            bytesWritten += buffer.Length;
                            serverWebService.SendErrorFile(errorId, Convert.ToBase64String(buffer));
                        }
                        if (remainingBytesInLastChunk > 0)
                        {
                            // The tail uses a buffer sized exactly to the remaining bytes, so the
                            // last base64 string carries only those bytes and not a full-size
                            // chunk.
                            var lastChunkBuffer = new byte[remainingBytesInLastChunk];
                            Array.Copy(buffer, lastChunkBuffer, lastChunkBuffer.Length);
                            buffer = lastChunkBuffer;

                            sourceFileStream.Read(buffer, 0, buffer.Length);
                            bytesWritten += remainingBytesInLastChunk;
                            serverWebService.SendErrorFile(errorId, Convert.ToBase64String(buffer));
                        }
                    }

                    // Make sure entire file is sent
                    if (bytesWritten != info.Length)
                        throw new Exception("Error uploading ErrorFile (bytesWritten doesn't match sourceFile length)");

                    // Inform about errorFile upload completion
                    if (!serverWebService.SaveErrorFileToDatabase(errorId, info.Name))
                        throw new Exception("The errorfile was uploaded, but was not saved to the database due to error");
                }
            }
            catch (Exception ex)
            {
                // The original exception is rethrown after logging, so callers still see the
                // failure with its stack.
                s_Log.CriticalError(string.Format("Error uploading ErrorFile to Server: {0}", ex));
                throw;
            }
        }

        private int GetFileUploadChunkSize()
        {
            int defaultChunkSize = 60000;

            // The ErrorFileUploadChunkSize app setting overrides the 60000-byte default when it
            // parses as an integer. For example, "32768" yields 32768, while a missing, empty or
            // non-numeric value yields 60000.
            string customChunkSize = ConfigurationManager.AppSettings["ErrorFileUploadChunkSize"];
            int chunkSize = 0;

            if (string.IsNullOrEmpty(customChunkSize) || int.TryParse(customChunkSize, out chunkSize) == false)
                return defaultChunkSize;

            return chunkSize;
        }

        /// <summary>
        /// Checks the fields in order, logs the first one that is missing at debug level and
        /// returns false. It returns true only when all the strings are present and the file
        /// exists.
        /// </summary>
        private bool ValidateErrorFileUploadRequest(ErrorFileUploadRequest request)
        {
            if (string.IsNullOrEmpty(request.ErrorSubject))
            {
                s_Log.Debug("ValidateErrorFileUploadRequest failed - ErrorSubject is missing");
                return false;
            }
            if (string.IsNullOrEmpty(request.ErrorText))
            {
                s_Log.Debug("ValidateErrorFileUploadRequest failed - ErrorText is missing");
                return false;
            }
            if (string.IsNullOrEmpty(request.FileName))
            {
                s_Log.Debug("ValidateErrorFileUploadRequest failed - FileName is missing");
                return false;
            }
            if (!File.Exists(request.FileName))
            {
                s_Log.Debug(string.Format("ValidateErrorFileUploadRequest failed - The file: {0} doesn't exist", request.FileName));
                return false;
            }
            if (string.IsNullOrEmpty(request.MachineName))
            {
                s_Log.Debug("ValidateErrorFileUploadRequest failed - MachineName is missing");
                return false;
            }
            if (string.IsNullOrEmpty(request.ProductName))
            {
                s_Log.Debug("ValidateErrorFileUploadRequest failed - ProductName is missing");
                return false;
            }
            if (string.IsNullOrEmpty(request.ProductVersion))
            {
                s_Log.Debug("ValidateErrorFileUploadRequest failed - ProductVersion is missing");
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Input for UploadErrorFile. User supplies the user and account names sent when requesting the
    /// error id, and FileName is the path that is read and uploaded.
    /// </summary>
    public class ErrorFileUploadRequest
    {
        public IUser User { get; set; }
        public string FileName { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string MachineName { get; set; }
        public string ErrorSubject { get; set; }
        public string ErrorText { get; set; }
    }
}
