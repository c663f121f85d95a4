/*
 * A domain exception for flight faults that passes its message, severity and optional inner
 * exception to ASDomainException, whose constructor takes the severity first.
 */
namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>Faults of a flight (its specification, loading and calculation).</summary>
    public class ASFlightException : ASDomainException
    {
        public ASFlightException(string message, SeverityLevel severity)
            : base(severity, message)
        {
        }

        public ASFlightException(string message, SeverityLevel severity, System.Exception innerException)
            : base(severity, message, innerException)
        {
        }
    }
}
