namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>Marks the clients that call one of the back-end web services directly.</summary>
    public interface IASWebServiceClient
    {
    }
}
