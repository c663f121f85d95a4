/*
 * Factory contract that supplies an IErrorFeedbackService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IErrorFeedbackServiceFactory
    {
        IErrorFeedbackService GetErrorFeedbackService();
    }
}
