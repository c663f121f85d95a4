/*
 * Turns a flight log into upload data and sends it through a set of upload handlers held in the
 * inherited m_UploadHandlers collection. The constructor registers the ETOPS, FMS and recalc/route
 * handlers, and IsFMSUploadEnabled adds or removes the FMS one by type. UploadFlightlog runs
 * PrepareFlightlogUpload and then CommitFlightlogUpload. Preparation pulls the main-log text, has
 * the base class parse it, copies flight identifiers from the log's parent, and attaches a
 * RecalcRoute object loaded from the recalc and route file contents. Commit delegates to the base
 * class and turns most exceptions into a Failure result.
 */
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASErrorHandling;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic;
using System;
using System.ServiceModel;

public class PPS8CBFlightlogUploader : CBFlightLogUploaderBase, ICBFlightlogUploader
{
    public PPS8CBFlightlogUploader()
    {
        m_CurrentUser= null;
        // Called from the constructor, so an override runs before a derived class's constructor
        // body and cannot rely on fields that body sets.
        InitializeHandlers();
    }


    protected virtual void InitializeHandlers()
    {
       m_UploadHandlers.AddUploadHandler(new ETOPSFlightUploadHandler());
       m_UploadHandlers.AddUploadHandler(new FMSFlightUploadHandler());
       m_UploadHandlers.AddUploadHandler(new RecalcRouteFlightUploadHandler());
    }

    public bool IsFMSUploadEnabled
    {
        get
        {
            // The new instance is only used for its type, since the collection keys handlers by
            // type name.
            return m_UploadHandlers.ContainsHandlerOfType(new FMSFlightUploadHandler());
        }
        set
        {
            if (value == true)
            {
                // Adding when an FMS handler is already present does nothing, and removing when
                // absent does nothing.
                m_UploadHandlers.AddHandlerOfType<FMSFlightUploadHandler>(new FMSFlightUploadHandler());
            }
            else
            {
                m_UploadHandlers.RemoveHandlerOfType<FMSFlightUploadHandler>(new FMSFlightUploadHandler());
            }
        }
    }
    public CBPrepareUploadFlightlogResult PrepareFlightlogUpload(EFlightLog FlightLog)
    {
        CBPrepareUploadFlightlogResult result = new CBPrepareUploadFlightlogResult();
      
        CBUploadMainLogData mainlogData = GetMainLogData(FlightLog);

        // A null here means the log, its MainLogContent or its main-log text was missing; no
        // ErrorDescription is set in that case.
        if (mainlogData == null)
        {
            result.Result = CBUploadResult.Failure;
            ASLogManager.Instance.GetLogger(GetType()).Debug("Error preparing Flightlog upload. MainlogData is null");
            return result;
        }
        ASLogManager.Instance.GetLogger(GetType()).Debug("Calling MyBase.PrepareFlightlogUpload");
        result = base.PrepareFlightlogUpload(mainlogData);
        ASLogManager.Instance.GetLogger(GetType()).Debug("MyBase.PrepareFlightlogUpload succeeded");

        ASLogManager.Instance.GetLogger(GetType()).Debug("Getting RecalcRouteObject");
        // This step runs whatever Result the base call set; UploadFlightlog's Success check is
        // what catches a failed base preparation.
        result.MainlogData.RecalcRouteObject = GetRecalcRouteObject(FlightLog);
        if (result.MainlogData.RecalcRouteObject == null)
        {
            result.Result = CBUploadResult.Failure;
            result.ErrorDescription = "Could not retrieve recalc/route object from FlightLog";
            ASLogManager.Instance.GetLogger(GetType()).Debug("Error preparing Flightlog upload. MainlogData.RecalcRouteObject is null");
            return result;
        }
        ASLogManager.Instance.GetLogger(GetType()).Debug("RecalcRouteObject retrieved successfully");
        return result;
    }

    public CBUploadFlightlogResult CommitFlightlogUpload(IAccount account, CBUploadMainLogData mainlogData)
    {
        CBUploadFlightlogResult result = new CBUploadFlightlogResult();

        try
        {
            result = base.CommitFlightlogUpload(account, mainlogData);
        }
        catch (CBFlightUploadWebException ex)
        {
            // Web-service failures go up to the caller, while any other exception becomes a
            // Failure result carrying the full exception text.
            throw ex;
        }
        catch (Exception ex)
        {
            result.Result = CBUploadResult.Failure;
            result.ErrorDescription = ex.ToString();
        }
        return result;
    }

    public CBUploadFlightlogResult UploadFlightlog(EFlightLog FlightLog)
    {
        CBUploadFlightlogResult result = new CBUploadFlightlogResult();

        CBPrepareUploadFlightlogResult prepResult = PrepareFlightlogUpload(FlightLog);

        // Every preparation failure, including a missing recalc/route object, is reported with
        // this one fixed description.
        if (prepResult == null || prepResult.Result!=CBUploadResult.Success || prepResult.MainlogData == null)
        {
            result.Result = CBUploadResult.Failure;
            result.ErrorDescription ="Could not retrieve MainLog data from FlightLog";
        }
        else
        {
           CBUploadMainLogData mainlogData = prepResult.MainlogData;
           // The account comes from the preparation result, not from the caller.
           result = this.CommitFlightlogUpload(prepResult.Account, mainlogData);
                      
        }
        return result;
    }

    public TrayLogUploadHandlerResult UploadTraylog(EFlightLog FlightLog, bool saveUserInfo = true)
    {
        TrayLogUploadHandlerResult result = new TrayLogUploadHandlerResult();

        TrayLogUploadHandler TrayLogUploader = new TrayLogUploadHandler();

        TrayLogUploader.DoWork(FlightLog, saveUserInfo);
       
        return result;
    }

    private RecalcRoute GetRecalcRouteObject(EFlightLog Flightlog)
    {
        if (Flightlog.MainLogContent == null)
        {
            return null;
        }

        // Both the recalc text and the route text must be non-empty, and both checks are evaluated
        // every time.
        if (string.IsNullOrEmpty(Flightlog.MainLogContent.RecalcFileContent) | string.IsNullOrEmpty(Flightlog.MainLogContent.RouteFileContent))
        {
            return null;
        }
        RecalcRoute RecalcObject = new RecalcRoute();

        // Load failures are logged and yield null, so a partly loaded object does not pass the null
        // check in PrepareFlightlogUpload.
        try
        {            
            RecalcObject.LoadRecalcData(Flightlog.MainLogContent.RecalcFileContent);
        }
        catch (Exception ex)
        {
            ASLogManager.Instance.GetLogger(GetType()).Debug($"Error loading RecalcData {ex.ToString()} {Constants.vbCrLf} {Flightlog.MainLogContent.RecalcFileContent}");
            return null;
        }
        try
        {
            // Route data is loaded into the same object after the recalc data, so the returned
            // object always holds both.
            RecalcObject.LoadRouteData(Flightlog.MainLogContent.RouteFileContent);
        }
        catch (Exception ex)
        {
            ASLogManager.Instance.GetLogger(GetType()).Debug($"Error loading RouteData {ex.ToString()} {Constants.vbCrLf} {Flightlog.MainLogContent.RouteFileContent}");
            return null;
        }
        return RecalcObject;

    }

    private CBUploadMainLogData GetMainLogData(EFlightLog Flightlog)
    {
        if (Flightlog == null)
        {
            return null;
        }
        if (Flightlog.MainLogContent == null)
        {
            return null;
        }
        if (String.IsNullOrEmpty(Flightlog.MainLogContent.MainlogFileContent))
        {
            return null;
        }
         // The base class parses the raw main-log text; the fields below come from the log's
         // parent flight.
         CBUploadMainLogData result = base.GetMainLogData(Flightlog.MainLogContent.MainlogFileContent);

        result.ScheduledFlightId = Flightlog.Parrent.ScheduleFlightId;
        result.ExternalFlightId = Flightlog.Parrent.ExternalFlightId;
        result.Gufi = Flightlog.Parrent.Gufi;
        result.OptimizedRouteId = GetOptimizedRouteId(Flightlog);
        result.FlightLog = Flightlog;
        // Mission is always set to the fixed value "1".
        result.Mission = "1";
        return result;
       
    }


    public bool ShouldAskUserAboutOverwriteDownloadedFlight(CBPrepareUploadFlightlogResult prepResult)
    {
        bool ShouldAsk = false;
        
        //Should only ask if check has been enabled and flight has been downloaded
        if (ASConfiguration.EApplication.GenericInstance.ApplicationSettings.ShouldCheckIfFlightsWereDownloadedBeforeUpload)
        {
           CBFlightStatus status = GetFlightStatus(prepResult.MainlogData.FlightInfo);           
            // A null status means no download record, so the user is not asked.
            if (status != null)
            {
               if (string.IsNullOrEmpty(status.DownloadedByUser)==false)
                    ShouldAsk = true;
            }
        }
        return ShouldAsk;
    }

    private int GetOptimizedRouteId(EFlightLog Flightlog)
    {
        if (Flightlog==null)
            return 0;

        // OptimizedRouteId ends up 0 when the log is null or its parent is not a flight
        // specification.
        EFlightSpecification flightSpec = Flightlog.Parrent as EFlightSpecification;

        if (flightSpec == null)
            return 0;


        return flightSpec.FlightRoute.OptimizedRouteId;
    }


    public string GetCBUploadValidationError(FaultException faultException)
    {
        // Any non-null fault returns its own Message, whatever its code name.
        if (faultException == null)
            return "An unknown error occurred";

        bool hasValidationError = faultException.Code.Name.ToLowerInvariant() =="validationerror";

        return faultException.Message;
    }

}
