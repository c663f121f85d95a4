/*
 * Contract for one step of a flight-log upload: it works on parsed main-log data for an account
 * and reports an upload-handler result.
 */
using ASInterfaces.UserInterfaces;

public interface ICBFlightLogUploadHandler 
{
    ASInterfaces.UserInterfaces.IUser CurrentUser { get; set; }

    ICBUploadHandlerResult DoWork(ASInterfaces.UserInterfaces.IAccount account, CBUploadMainLogData mainlogData);

    bool IsCritical { get; set; }

}
