using System;

namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>
    /// Root of the product's exceptions: a message with its severity and the object that raised it.
    /// </summary>
    public class ASException : Exception
    {
        public ASException()
        {
        }

        public ASException(SeverityLevel severity, string message, Exception innerException = null, object sender = null)
            : base(message, innerException)
        {
            Severity = severity;
            Sender = sender;
        }

        public SeverityLevel Severity { get; }

        public object Sender { get; }
    }

    /// <summary>Faults raised by the foundation (file and service access) layers.</summary>
    public class ASFoundationException : ASException
    {
        public ASFoundationException()
        {
        }

        public ASFoundationException(SeverityLevel severity, string message, Exception innerException = null, object sender = null)
            : base(severity, message, innerException, sender)
        {
        }
    }

    /// <summary>Faults raised by the domain layers.</summary>
    public class ASDomainException : ASException
    {
        public ASDomainException()
        {
        }

        public ASDomainException(SeverityLevel severity, string message, Exception innerException = null, object sender = null)
            : base(severity, message, innerException, sender)
        {
        }
    }
}
