using System;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>Crew briefing refused to add the flight; ErrorCode is the fault's code.</summary>
    public class CBAddFlightException : CBFlightUploadException
    {
        public CBAddFlightException(string message, string errorCode, Exception ex) : base(message, ex)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; }
    }

    public class CBFlightUploadTrayLogException : CBFlightUploadException
    {
        public CBFlightUploadTrayLogException(string message) : base(message) { }
    }
}
