/*
 * A flight-log upload runs through the crew-briefing service in two calls that must come in order.
 * PrepareFlightlogUpload fills mainlogData.FlightInfo, and CommitFlightlogUpload later hands that
 * same object to each handler and then to the commit call. The CBUploadMainLogData instance is the
 * state the phases share, and it is changed in place. Service faults in prepare and communication
 * errors become the program's own exception types, while handler failures and a missing flight
 * info come back as Failure results.
 */
using System;
using System.ServiceModel;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASAssemblyInfoHelper;
using SelnoTix.Utility.ASErrorHandling;

/// <summary>
/// The two upload phases: prepare adds the main log to crew briefing (AddFlight) and keeps the
/// returned flight info; commit runs the registered handlers with it and then commits the flight.
/// A critical handler that fails stops the commit.
/// </summary>
public abstract class CBFlightLogUploaderBase
{
    /// <summary>
    /// Copied onto every handler before it runs and consulted by GetAccount; it may stay null.
    /// </summary>
    protected IUser m_CurrentUser;
    /// <summary>
    /// Starts empty. With no handlers, the commit goes straight to the crew-briefing call.
    /// </summary>
    protected UploadHandlerCollection m_UploadHandlers = new UploadHandlerCollection();

    public IUser CurrentUser
    {
        get { return m_CurrentUser; }
        set { m_CurrentUser = value; }
    }

    /// <summary>The main log with its FMSUPLOAD value and FMSTEXT block.</summary>
    protected CBUploadMainLogData GetMainLogData(string mainlog)
    {
        CBUploadMainLogData result = new CBUploadMainLogData();
        result.MainLog = mainlog;
        // Only the main log and the two tagged values are set. FlightInfo, the ids and Mission
        // keep their defaults until the caller or PrepareFlightlogUpload fills them.
        result.FMSUPLOAD = MainlogHelperClass.GetSnabelValueFromMainlog("FMSUPLOAD", mainlog);
        result.FMSTEXT = MainlogHelperClass.GetSnabelValueFromMainlog("FMSTEXT", mainlog);
        return result;
    }

    /// <summary>The current user's account, else the account the CB settings hold as current.</summary>
    protected IAccount GetAccount()
    {
        // Falls back to the settings when there is no user or the user has no current account, so
        // a caller without a user still gets an account.
        if (m_CurrentUser != null && m_CurrentUser.CurrentAccount != null)
            return m_CurrentUser.CurrentAccount;
        return PPS2CBSettings.GetCurrentAccount();
    }

    public CBPrepareUploadFlightlogResult PrepareFlightlogUpload(CBUploadMainLogData mainlogData)
    {
        CBPrepareUploadFlightlogResult result = new CBPrepareUploadFlightlogResult();
        result.MainlogData = mainlogData;
        // The account chosen here supplies the credentials for AddFlight and is also returned in
        // the result.
        result.Account = GetAccount();

        FlightUploadData uploadData = new FlightUploadData();
        // A new UniqueId is made on each call, so preparing the same main log twice sends two
        // different ids.
        uploadData.UniqueId = Guid.NewGuid();
        uploadData.Gufi = mainlogData.Gufi;
        uploadData.IsRecalc = false;
        // The fixed prefix "8-" is put before the assembly version, so version 1.2 gives "8-1.2".
        uploadData.ApplicationVersion = "8-" + ASAssemblyInfoHelperLocator.Helper.Version;
        uploadData.Mainlog = mainlogData.MainLog;
        uploadData.ScheduledFlightId = mainlogData.ScheduledFlightId;
        uploadData.ExternalFlightId = mainlogData.ExternalFlightId;

        try
        {
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
            {
                // FlightInfo is written straight onto the caller's mainlogData, which
                // result.MainlogData also references, so both see the reply.
                mainlogData.FlightInfo = service.AddFlight(PPS2CBSettings.get_Username(result.Account), PPS2CBSettings.get_Password(result.Account), uploadData);
            }
        }
        catch (FaultException ex)
        {
            // FaultException derives from CommunicationException, so it is caught first. Its code
            // name, or null when the fault carries no code, goes into CBAddFlightException.
            throw new CBAddFlightException(ex.Message, ex.Code == null ? null : ex.Code.Name, ex);
        }
        catch (CommunicationException ex)
        {
            throw new CBFlightUploadWebException(ex.Message, ex);
        }

        // A reply without flight info ends the prepare as a Failure result instead of an
        // exception. The commit and the handlers rely on FlightInfo.
        if (mainlogData.FlightInfo == null)
        {
            result.Result = CBUploadResult.Failure;
            result.ErrorDescription = "Crew briefing returned no flight info for the flight log";
            return result;
        }
        // Values the caller set on mainlogData are copied onto the returned flight info. Mission
        // only fills an empty RequestdMission, so a mission the service sent back is kept.
        mainlogData.FlightInfo.OptimizedRouteId = mainlogData.OptimizedRouteId;
        if (string.IsNullOrEmpty(mainlogData.FlightInfo.RequestdMission))
            mainlogData.FlightInfo.RequestdMission = mainlogData.Mission;
        result.Result = CBUploadResult.Success;
        return result;
    }

    public CBUploadFlightlogResult CommitFlightlogUpload(IAccount account, CBUploadMainLogData mainlogData)
    {
        CBUploadFlightlogResult result = new CBUploadFlightlogResult();

        // Handlers run one after another. A failed handler that is not critical is ignored and the
        // loop goes on. A failed critical one returns at once, so neither later handlers nor the
        // commit run.
        foreach (ICBFlightLogUploadHandler handler in m_UploadHandlers.UploadHandlers)
        {
            // The uploader's user is pushed to each handler right before DoWork, replacing
            // whatever user the handler held.
            handler.CurrentUser = m_CurrentUser;
            ICBUploadHandlerResult handlerResult = handler.DoWork(account, mainlogData);
            if (handlerResult.Result != CBUploadResult.Success && handler.IsCritical)
            {
                ASLogManager.Instance.GetLogger(GetType()).Warning($"{handler.GetType().Name} failed, the flight is not committed");
                result.Result = CBUploadResult.Failure;
                result.ResultMessage = handlerResult.ResultMessage;
                result.ErrorDescription = handlerResult.ErrorDescription;
                return result;
            }
        }

        try
        {
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
            {
                // Commits the FlightInfo that PrepareFlightlogUpload stored on mainlogData.
                UploadFlightResult commitResult = service.PPS8CommitFlight(mainlogData.FlightInfo);
                // The service reference has its own CBUploadResult enum, and only its Success maps
                // to the local Success. A null reply counts as Failure, leaving FlightlogIdInt at
                // 0 and no message.
                result.Result = commitResult != null && commitResult.Result == SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference.CBUploadResult.Success
                    ? CBUploadResult.Success : CBUploadResult.Failure;
                if (commitResult != null)
                {
                    result.FlightlogIdInt = commitResult.CBFlightLogIdInt;
                    // The message is the upload type and the service result, joined by a colon and
                    // a space.
                    result.ResultMessage = $"{commitResult.TypeOfUpload}: {commitResult.Result}";
                }
            }
        }
        catch (CommunicationException ex) when (!(ex is FaultException))
        {
            // The filter excludes FaultException, so service faults from the commit leave
            // unwrapped. Other communication errors become CBFlightUploadWebException.
            throw new CBFlightUploadWebException(ex.Message, ex);
        }
        return result;
    }

    /// <summary>Null when crew briefing knows no status for the flight.</summary>
    protected CBFlightStatus GetFlightStatus(FlightInfo flightInfo)
    {
        // Service errors are not caught here and reach the caller as thrown.
        using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
        {
            FlightStatus status = service.GetFlightStatus(flightInfo);
            if (status == null)
                return null;
            // The service's DownloadedUser lands in DownloadedByUser.
            return new CBFlightStatus { UploadedTime = status.UploadedTime, DownloadedTime = status.DownloadedTime, DownloadedByUser = status.DownloadedUser };
        }
    }
}

/// <summary>What the handlers upload: the main log, its FMS values, the flight info from AddFlight.</summary>
public class CBUploadMainLogData
{
    public string MainLog { get; set; }
    public string FMSUPLOAD { get; set; }
    public string FMSTEXT { get; set; }
    public FlightInfo FlightInfo { get; set; }
    public RecalcRoute RecalcRouteObject { get; set; }
    public int ScheduledFlightId { get; set; }
    public string ExternalFlightId { get; set; }
    public Guid Gufi { get; set; }
    public int OptimizedRouteId { get; set; }
    public IFlightLog FlightLog { get; set; }
    public string Mission { get; set; }
}

public class CBPrepareUploadFlightlogResult
{
    public CBUploadResult Result { get; set; }
    public string ErrorDescription { get; set; }
    public CBUploadMainLogData MainlogData { get; set; }
    public IAccount Account { get; set; }
}

public class CBUploadFlightlogResult
{
    public CBUploadResult Result { get; set; }
    public string ResultMessage { get; set; }
    public string ErrorDescription { get; set; }
    /// <summary>The crew-briefing id of the committed flight log.</summary>
    public int FlightlogIdInt { get; set; }
}

public class CBFlightStatus
{
    public string UploadedTime { get; set; }
    public string DownloadedTime { get; set; }
    public string DownloadedByUser { get; set; }
}
