using System;

namespace SelnoTix.Utility.ASErrorHandling
{
    /// <summary>
    /// Wraps an exception raised by legacy code (file loaders, services) so it can be handed on as
    /// the inner exception of a domain error
    /// </summary>
    public class ASLegacyException : ASException
    {
        public ASLegacyException(Exception ex) : base(SeverityLevel.Error, ex.Message, ex)
        {
        }
    }
}
