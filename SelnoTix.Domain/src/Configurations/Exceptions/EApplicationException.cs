using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Configurations.Exceptions
{
    /// <summary>
    /// Raised when the application root or its settings are used in a wrong state.
    /// </summary>
    public class EApplicationException : ASDomainException
    {
        public EApplicationException(string message, SeverityLevel severity)
            : base(severity, message)
        {
        }
    }
}
