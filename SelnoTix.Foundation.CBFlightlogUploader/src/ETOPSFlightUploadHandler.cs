/*
 * One upload handler: DoWork calls UploadETOPS, which reads the ETOPS value from the main log and
 * sends each non-blank line as one SetEtopsData call. Any exception, from parsing or from the
 * service, is wrapped as CBFlightUploadETOPSException in UploadETOPS. DoWork then turns it into a
 * Failure result with the exception text, so the uploader sees a result rather than an exception.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

/// <summary>
/// Sends the ETOPS airports of the main log's @@STARTETOPS … @@END block to crew briefing, one line
/// an airport: Type;ICAO;Name;AirportPair;OpenTime;CloseTime;EET;Lat;Lon;Distance;MinutesApproval.
/// The flight's earlier ETOPS data is deleted first; a main log without the block uploads nothing.
/// </summary>
public class ETOPSFlightUploadHandler : CBUploadHandlerBase, ICBFlightLogUploadHandler
{
    public bool IsCritical { get; set; }

    ASInterfaces.UserInterfaces.IUser ICBFlightLogUploadHandler.CurrentUser
    {
        get { return this.CurrentUser; }
        set { this.CurrentUser = value; }
    }

    public ETOPSFlightUploadHandler() : base()
    {
        // Critical by default, so a failed ETOPS upload stops CommitFlightlogUpload from
        // committing the flight unless a caller sets IsCritical to false.
        this.IsCritical = true;
    }

    public ICBUploadHandlerResult DoWork(ASInterfaces.UserInterfaces.IAccount account, CBUploadMainLogData mainlogData)
    {
        ETOPSUploadHandlerResult result = new ETOPSUploadHandlerResult();
        try
        {
            ASLogManager.Instance.GetLogger(this.GetType()).Debug("Executing ETOPSFlightUploadHandler upload");
            int count = this.UploadETOPS(mainlogData);
            result.Result = CBUploadResult.Success;
            // An empty or missing ETOPS value still counts as Success, with its own message.
            result.ResultMessage = count == 0 ? "No ETOPS data in mainlog" : "ETOPS data uploaded successfully";
        }
        catch (Exception ex)
        {
            result.Result = CBUploadResult.Failure;
            // The full exception text, including the wrapped inner exception, goes into
            // ErrorDescription.
            result.ErrorDescription = ex.ToString();
            ASLogManager.Instance.GetLogger(this.GetType()).Debug($"Error occurred during ETOPSFlightUploadHandler upload. {Constants.vbCrLf}{ex.ToString()}");
        }
        return result;
    }

    protected int UploadETOPS(CBUploadMainLogData mainlogData)
    {
        string etops = MainlogHelperClass.GetSnabelValueFromMainlog("ETOPS", mainlogData.MainLog);
        // Returns before any service call, so a main log without ETOPS leaves the flight's stored
        // data untouched.
        if (string.IsNullOrEmpty(etops))
            return 0;
        try
        {
            int count = 0;
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
            {
                var flightInfo = mainlogData.FlightInfo;
                // FlightInfo comes from PrepareFlightlogUpload. If it is null, this line throws
                // and the handler reports Failure.
                service.DeleteEtopsData(flightInfo.GUIDid);
                // Lines are split on CRLF. Blank ones, such as the empty piece after a trailing
                // CRLF, are skipped.
                foreach (string line in Strings.Split(etops, Constants.vbCrLf, -1, CompareMethod.Binary))
                {
                    if (string.IsNullOrWhiteSpace(line))
                        continue;
                    string[] f = line.Split(';');
                    // A line needs at least 11 semicolon fields; fewer throws
                    // IndexOutOfRangeException, and extra fields are ignored. Lat and Lon parse
                    // with the invariant culture, so "51.5" reads as 51.5 on any locale. Lines
                    // sent before a bad one stay sent.
                    service.SetEtopsData(flightInfo.FlightLogIdInt, flightInfo.GUIDid, f[0].Trim(), f[1].Trim(), f[2].Trim(), f[3].Trim(), f[4].Trim(), f[5].Trim(), f[6].Trim(),
                        double.Parse(f[7], CultureInfo.InvariantCulture), double.Parse(f[8], CultureInfo.InvariantCulture), int.Parse(f[9]), int.Parse(f[10]));
                    count++;
                }
            }
            return count;
        }
        catch (Exception ex)
        {
            throw new CBFlightUploadETOPSException(ex.Message, ex);
        }
    }
}
