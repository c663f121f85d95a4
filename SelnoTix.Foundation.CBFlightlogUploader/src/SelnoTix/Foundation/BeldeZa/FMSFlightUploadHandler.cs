/*
 * Sends the FMS data from a main log to the PPSToBraraFen web service and reports the outcome as
 * an FMSUploadHandlerResult. DoWork calls UploadFMS, which checks the FMSUPLOAD field, chooses the
 * text to send, gets the account's credentials and calls PPS8UploadFMS. The service's status and
 * description are then copied into the handler result. UploadFMS raises its failures as
 * CBFlightUploadFMSException, and DoWork catches them, so the caller gets a failure result instead
 * of an exception.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using System.Web;

namespace SelnoTix.Foundation.BeldeZa
{


    public class FMSFlightUploadHandler : CBUploadHandlerBase, ICBFlightLogUploadHandler
    {
        public FMSFlightUploadHandler()
        {
            // The handler is marked critical by default, and the public setter lets callers change
            // that.
            IsCritical = true;
        }

        public bool IsCritical { get; set; }

        /// <summary>
        /// When CurrentUser is read or written through ICBFlightLogUploadHandler, the call goes
        /// through the private property below to the unqualified CurrentUser, so both views share
        /// one value.
        /// </summary>
        IUser ICBFlightLogUploadHandler.CurrentUser {
            get {
                return ICBFlightLogUploadHandler_CurrentUser;
            }
            set {
                ICBFlightLogUploadHandler_CurrentUser = value;
            }
        }

        private IUser ICBFlightLogUploadHandler_CurrentUser {
            get {
                return CurrentUser;
            }
            set {
                CurrentUser = value;
            }
        }

        /// <summary>
        /// Result is Success only when the service reports Success, and any other status becomes
        /// Failure. In both cases the service description is copied into ResultMessage.
        /// </summary>
        public ICBUploadHandlerResult DoWork(IAccount Account, CBUploadMainLogData mainlogData)
        {
            FMSUploadHandlerResult result = new FMSUploadHandlerResult();
            try
            {
                ASLogManager.Instance.GetLogger(GetType()).Warning("Executing UploadHandler DoWork");

                var uploadFMSResult = UploadFMS(Account, mainlogData);

                ASLogManager.Instance.GetLogger(GetType()).Debug("UploadFMS process completed");

                if (uploadFMSResult.Result == CBUploadResult.Success)
                {
                    ASLogManager.Instance.GetLogger(GetType()).Warning("UploadFMS process completed successfully");
                    result.Result = CBUploadResult.Success;
                    result.ResultMessage = uploadFMSResult.ResultDescription;
                }
                else
                {
                    ASLogManager.Instance.GetLogger(GetType()).Warning(
                        "UploadFMS process failed: " + uploadFMSResult.ResultDescription);
                    result.Result = CBUploadResult.Failure;
                    result.ResultMessage = uploadFMSResult.ResultDescription;
                }
            }
            catch (CBFlightUploadFMSException ex)
            {
                result.Result = CBUploadResult.Failure;
                result.ErrorDescription = ex.Message;
                ASLogManager.Instance.GetLogger(GetType()).Warning(
                    string.Format("Error occurred during UploadHandler DoWork. {0}{1}", "\r\n", ex));
            }

            return result;
        }

        private PPSToBraraFenServiceReference.UploadFMSResult UploadFMS(IAccount Account, CBUploadMainLogData mainlogData)
        {
            var result = new PPSToBraraFenServiceReference.UploadFMSResult();
            // This check sits outside the try, so this exception reaches DoWork with its own
            // message and is not rewrapped.
            if (string.IsNullOrEmpty(mainlogData.FMSUPLOAD))
                throw new CBFlightUploadFMSException("FMS Upload data in mainlog is missing");

            try
            {
                var ppsName = mainlogData.FlightInfo.PPSName;
                var fmsUpload = mainlogData.FMSUPLOAD;
                var text = mainlogData.MainLog;

                // For SATCOMD and SITA the whole main log is sent. For any other value the
                // URL-encoded FMSTEXT is sent instead, and a null or empty FMSTEXT encodes to null
                // or empty and is rejected.
                if (fmsUpload != "SATCOMD" &&
                    fmsUpload != "SITA")
                {
                    text = HttpUtility.UrlEncode(mainlogData.FMSTEXT);
                    if (string.IsNullOrEmpty(text))
                        throw new CBFlightUploadFMSException("FMS Text data in mainlog is missing");
                }

                // The service client is disposed when the block ends, even if PPS8UploadFMS
                // throws.
                using (var webService = WebServiceFactoryFacade.GetPPSToBraraFenService())
                {
                    var username = GetCBUsername(Account);
                    var password = GetCBPassword(Account);

                    result = webService.PPS8UploadFMS(username, password, fmsUpload, ppsName, text);
                }
            }
            catch (System.Exception ex)
            {
                throw new CBFlightUploadFMSException(ex.Message);
            }

            return result;
        }
    }
}
