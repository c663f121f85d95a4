namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The result files of one calculation as text: the main log, the recalculation data and the
    /// route data, and the main log's values.
    /// </summary>
    public interface IEFlightLogFileContent
    {
        string MainlogFileContent { get; set; }
        string RecalcFileContent { get; }
        string RouteFileContent { get; }
        IEMainLog MainLog { get; }
    }
}
