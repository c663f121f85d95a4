/*
 * Upload handler that serializes a RecalcRoute object to XML and sends it with the account's
 * credentials to a web service. DoWork wraps UploadRecalcRoute and turns any exception into a
 * Failure result, so callers get a result object rather than an exception. Instances start with
 * IsCritical set to true.
 */
using System;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Legacy;
using SelnoTix.Utility.ASErrorHandling;
using Microsoft.VisualBasic;

public class RecalcRouteFlightUploadHandler : CBUploadHandlerBase, ICBFlightLogUploadHandler


{
    public bool IsCritical { get; set; }


    /// <summary>
    /// The explicit interface member forwards to the CurrentUser inherited from
    /// CBUploadHandlerBase, so both views share one value.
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

    public RecalcRouteFlightUploadHandler(): base()
    {
        this.IsCritical = true;
    }

    public ICBUploadHandlerResult DoWork(ASInterfaces.UserInterfaces.IAccount account, CBUploadMainLogData mainlogData)
    {
        RecalcRouteUploadHandlerResult result = new RecalcRouteUploadHandlerResult();

        try
        {
            ASLogManager.Instance.GetLogger(this.GetType()).Debug("Executing RecalcRouteFlightUploadHandler upload");
            this.UploadRecalcRoute(mainlogData.FlightInfo, mainlogData.RecalcRouteObject, account);

            result.Result = CBUploadResult.Success;
            result.ResultMessage = "Recalc/Route data uploaded successfully";
            
        }
        catch (Exception ex)
        {

            result.Result = CBUploadResult.Failure;
            // ErrorDescription gets the wrapping exception's text, because UploadRecalcRoute
            // rethrows every failure as a new exception that carries only the original message.
            result.ErrorDescription = ex.ToString();
            

            ASLogManager.Instance.GetLogger(this.GetType()).Debug($"Error occurred during RecalcRouteFlightUploadHandler upload. {Constants.vbCrLf}{ex.ToString()}");

        }
        return result;
    }

    protected void UploadRecalcRoute(SelnoTix.Foundation.BeldeZa.PPSToBraraFenServiceReference.FlightInfo flightInfo, SelnoTix.Legacy.RecalcRoute RecalcObject, ASInterfaces.UserInterfaces.IAccount Account)
    {
        try
        {

            // The using block disposes the service client even when the upload throws.
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
            {
                string username = GetCBUsername(Account);
                string password = GetCBPassword(Account);
                string serializedObject = SelnoTix.Legacy.Serialization.SerializeObjectToXML(RecalcObject, typeof(RecalcRoute));
                if (service.UploadRecalcRoute(username, password, flightInfo, serializedObject) == false)
                {
                    // A false reply is reported as tail and STD joined by a colon, for example
                    // "ABC:0900" for tail ABC and STD 0900.
                    throw new CBFlightUploadRecalcRouteException(RecalcObject.AcftTail + ":" + RecalcObject.STD);
                }
            }
        }
        catch (Exception ex)
        {
            // This also catches the exception thrown just above, so callers always see a
            // CBFlightUploadRecalcRouteException whose text is the inner message.
            throw new CBFlightUploadRecalcRouteException(ex.Message);
        }
    }
}
