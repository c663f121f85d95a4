/*
 * Exception types for flight log uploads, with CBFlightUploadException deriving from Exception and
 * the ETOPS, FMS, mission, recalculated route and web kinds each deriving from it. Callers can
 * catch the base type to handle any of these upload failures, or a single subclass to handle one
 * kind only. Every type offers the same three constructors: none, a message, and a message with an
 * inner exception, each forwarding its arguments to the base constructor.
 */
using System;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// C# does not care about declaration order, so this type can appear before its base class in
    /// the file.
    /// </summary>
    public class CBFlightUploadETOPSException : CBFlightUploadException
    {
        public CBFlightUploadETOPSException() { }
        public CBFlightUploadETOPSException(string message) : base(message) { }

        /// <summary>
        ///     Constructor for CBFlightUploadETOPSException
        /// </summary>
        public CBFlightUploadETOPSException(string message, Exception ex) : base(message, ex) { }
    }

    /// <summary>
    /// Catching this type also catches all five subclasses in this file.
    /// </summary>
    public class CBFlightUploadException : Exception
    {
        public CBFlightUploadException() { }
        public CBFlightUploadException(string message) : base(message) { }

        /// <summary>
        ///     Constructor for CBFlightUploadException
        /// </summary>
        public CBFlightUploadException(string message, Exception ex) : base(message, ex) { }
    }

    /// <summary>
    /// UploadFMS throws this when FMS data is missing or the web call fails, and DoWork catches it
    /// by this exact type to turn it into a failure result.
    /// </summary>
    public class CBFlightUploadFMSException : CBFlightUploadException
    {
        public CBFlightUploadFMSException() { }
        public CBFlightUploadFMSException(string message) : base(message) { }

        /// <summary>
        ///     Constructor for CBFlightUploadFMSException
        /// </summary>
        public CBFlightUploadFMSException(string message, Exception ex) : base(message, ex) { }
    }


    public class CBFlightUploadMissionException : CBFlightUploadException
    {
        public CBFlightUploadMissionException() { }
        public CBFlightUploadMissionException(string message) : base(message) { }

        /// <summary>
        ///     Constructor for CBFlightUploadMissionException
        /// </summary>
        public CBFlightUploadMissionException(string message, Exception ex) : base(message, ex) { }
    }


    public class CBFlightUploadRecalcRouteException : CBFlightUploadException
    {
        public CBFlightUploadRecalcRouteException() { }
        public CBFlightUploadRecalcRouteException(string message) : base(message) { }

        /// <summary>
        ///     Constructor for CBFlightUploadRecalcRouteException
        /// </summary>
        public CBFlightUploadRecalcRouteException(string message, Exception ex) : base(message, ex) { }
    }


    public class CBFlightUploadWebException : CBFlightUploadException
    {
        public CBFlightUploadWebException() { }
        public CBFlightUploadWebException(string message) : base(message) { }
        /// <summary>
        /// This constructor behaves like the documented ones in the other types, passing the inner
        /// exception on to the base.
        /// </summary>
        public CBFlightUploadWebException(string message, Exception ex) : base(message, ex) { }
    }
}
