/*
 * Uploads a tray log record for a flight log's parent flight specification to a web service and
 * reports the outcome. DoWork reads the user, account and app version for remote logging, then
 * calls UploadTraylog, and turns an exception there into a Failure result instead of throwing.
 * UploadTraylog builds the flight id, pirep id and rounded take-off mass and sends them in one
 * UploadTrayLog call. When asked, it then saves user info on the same service instance. Its errors
 * are logged as critical and rethrown as CBFlightUploadTrayLogException.
 * PPS8CBFlightlogUploader.UploadTraylog creates this handler and calls DoWork.
 */
using System;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.RemoteLogging.Manager;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using Microsoft.VisualBasic;


/// <summary>
/// Needs the flight log itself rather than main log data, so the interface DoWork overload always
/// throws.
/// </summary>
public class TrayLogUploadHandler : CBUploadHandlerBase, ICBFlightLogUploadHandler


{
    public bool IsCritical { get; set; }


    /// <summary>
    /// Explicit interface member that forwards both get and set to the CurrentUser inherited from
    /// CBUploadHandlerBase.
    /// </summary>
    ASInterfaces.UserInterfaces.IUser ICBFlightLogUploadHandler.CurrentUser
    {
        get
        {
            return this.CurrentUser;
        }

        set
        {
            this.CurrentUser = value;
        }
    }

    public TrayLogUploadHandler() : base()
    {
        this.IsCritical = true;
    }

    public ICBUploadHandlerResult DoWork(ASInterfaces.UserInterfaces.IAccount account, CBUploadMainLogData mainlogData)
    {
        throw new NotImplementedException("This method should not be used. Call the method with the Flightlog");
    }
    /// <summary>
    /// Upload errors come back as a Failure result carrying the full exception text. This covers a
    /// failure in reading the flight's user or account as well as anything thrown by UploadTraylog.
    /// </summary>
    public ICBUploadHandlerResult DoWork(SelnoTix.Domain.ASFlight.FlightLog.EFlightLog flightLog, bool saveUserInfo=true)
    {
        TrayLogUploadHandlerResult result = new TrayLogUploadHandlerResult();
        // Kept outside the try so the remote logger can still use whatever values were read before
        // a failure.
        string user = "";
        string account = "";
        string PC_APP_Version = "";

        try
        {
            ASLogManager.Instance.GetLogger(this.GetType()).Debug("Executing TrayLogUploadHandler upload");
            // A null parent, user, user name or current account throws here and leaves the later
            // values empty for the remote logger.
            user = flightLog.Parrent.User.UserName.UserName;
            account = flightLog.Parrent.User.CurrentAccount.Name;
            PC_APP_Version = $"{ASConfiguration.EApplication.GenericInstance.ApplicationSettings.CurrentAppName} v. {ASAssemblyInfoHelperLocator.Helper.Version}";
            this.UploadTraylog(flightLog, saveUserInfo);

            result.Result = CBUploadResult.Success;
            result.ResultMessage = "TrayLog data uploaded successfully";
        }
        catch (Exception ex)
        {

            result.Result = CBUploadResult.Failure;
            result.ErrorDescription = ex.ToString();
            ASLogManager.Instance.GetLogger(this.GetType()).Debug($"Error occurred during TrayLogUploadHandler upload. {Constants.vbCrLf}{ex.ToString()}");
            // Remote logging errors are swallowed so the Failure result is still returned.
            try{
            ASRemoteLogManager.Instance.GetRemoteLogger(this.GetType(), user, account, PC_APP_Version).Debug($"Error occurred during TrayLogUploadHandler upload. {Constants.vbCrLf}{ex.ToString()}");
            }
            catch(Exception)
            {
            }
        }
        return result;
    }
    protected  void UploadTraylog(SelnoTix.Domain.ASFlight.FlightLog.EFlightLog flightLog, bool saveUserInfo)
    {
        try
        {
            // The cast throws when the parent is not an EFlightSpecification. Like any error
            // below, it is rethrown with only its message, so DoWork's ToString shows the wrapper
            // and that message but not the original exception's stack.
            EFlightSpecification flightSpec = (EFlightSpecification)flightLog.Parrent;

            string attn = "";
            // For flight number 123 from EKCH to ENGM the id is "123-EKCH-ENGM".
            string flightid = $"{flightSpec.FLTNumber}-{flightSpec.DepartureAirport.Identifier}-{flightSpec.DestinationAirport.Identifier}";
            string pirepId = "";
            if (flightSpec.NAVData != null)
                pirepId = flightSpec.NAVData.Name;

            // This version string differs from the one built in DoWork by its "8-" prefix.
            string PC_APP_Version = "8-" + SelnoTix.Utility.ASAssemblyInfoHelper.ASAssemblyInfoHelperLocator.Helper.Version;
            string CPDLC = "";
            // Maximum take-off mass is sent in pounds, rounded to a whole number.
            int maxTakeoffWeight = (int)Math.Round(flightSpec.AircraftType.MaxTakeOffMass.In(new Pound()));
            // The using block disposes the service after the upload and the optional SaveUserInfo
            // call, including when either throws.
            using (IPPSToBraraFenService service = SelnoTix.Foundation.BeldeZa.WebServiceFactoryFacade.GetPPSToBraraFenService())
            {
                // Departure time is sent as yyyyMMddHHmm, for example 202401311405 for 14:05 on 31
                // January 2024.
                service.UploadTrayLog(flightSpec.User.CurrentAccount.Name, "", DateTime.MinValue, flightSpec.Aircraft.Name, flightSpec.AircraftType.ICAOId, flightSpec.Aircraft.TailNumber,
                    maxTakeoffWeight, flightid, flightSpec.DepartureAirport.Identifier, flightSpec.DestinationAirport.Identifier, attn, flightSpec.DepartureTime.ToString("yyyyMMddHHmm"),
                    pirepId, PC_APP_Version, 999999, CPDLC);
                // SaveUserInfo runs only after UploadTrayLog returned without throwing.
                if (saveUserInfo)
                {
                    service.SaveUserInfo();
                }
            }
        }
        catch (Exception ex)
        {
            // Logs the full exception as a critical error before wrapping it.
            ASLogManager.Instance.GetLogger(this.GetType()).CriticalError(ex.Message, ex);
            throw new CBFlightUploadTrayLogException(ex.Message);
        }
    }
}
