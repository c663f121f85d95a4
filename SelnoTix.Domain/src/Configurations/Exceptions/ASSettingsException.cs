using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Configurations.Exceptions
{
    /// <summary>
    /// Raised when the installed settings (users, accounts, shared data directories) cannot be used.
    /// </summary>
    public class ASSettingsException : ASDomainException
    {
        public ASSettingsException(SeverityLevel severity, string message, Exception innerException)
            : base(severity, message, innerException)
        {
        }
    }
}
