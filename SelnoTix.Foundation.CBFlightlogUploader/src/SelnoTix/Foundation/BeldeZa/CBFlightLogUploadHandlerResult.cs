/*
 * Four result types for upload handlers that differ only in the ShouldNotifyOnSuccess value their
 * constructors set: the FMS result sets it to true, while the tray log, ETOPS and recalculated
 * route results set it to false.
 */
namespace SelnoTix.Foundation.BeldeZa
{
    public class TrayLogUploadHandlerResult : CBUploadHandlerResultBase
    {
        public TrayLogUploadHandlerResult()
        {
            ShouldNotifyOnSuccess = false;
        }
    }

    public class ETOPSUploadHandlerResult : CBUploadHandlerResultBase
    {
        public ETOPSUploadHandlerResult()
        {
            ShouldNotifyOnSuccess = false;
        }
    }

    public class FMSUploadHandlerResult : CBUploadHandlerResultBase
    {
        public FMSUploadHandlerResult()
        {
            ShouldNotifyOnSuccess = true;
        }
    }

    public class RecalcRouteUploadHandlerResult : CBUploadHandlerResultBase
    {
        public RecalcRouteUploadHandlerResult()
        {
            ShouldNotifyOnSuccess = false;
        }
    }
}
