using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASFlight
{
    /// <summary>
    /// Root of the flight domain's errors, derived from ASDomainException.
    /// </summary>
    public class ASFlightException : ASDomainException
    {
        public ASFlightException(string message, SeverityLevel severity, Exception innerException = null)
            : base(severity, message, innerException)
        {
        }
    }
}
