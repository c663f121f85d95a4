namespace SelnoTix.Domain.ASFlight.MainLogDataHelper
{
    /// <summary>
    /// One entry of the record a main-log edit keeps of what it changed.
    /// </summary>
    public class MainLogDataHelperWorkLog
    {
    }
}
