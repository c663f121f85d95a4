namespace SelnoTix.Utility.ASErrorHandling.Log
{
    /// <summary>What a parser needs of a log.</summary>
    public interface IASLog
    {
        void Info(object message, System.Exception exception = null);
    }
}
