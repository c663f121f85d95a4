/*
 * Base exception of the airport domain; the message constructors always set error severity.
 */
using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Airport
{
    /// <summary>
    /// Base of the airport domain's errors
    /// </summary>
    public class AirportException : ASDomainException
    {
        /// <summary>
        /// The parameterless form leaves the severity to the base class.
        /// </summary>
        public AirportException()
        {
        }

        public AirportException(string msg) : base(SeverityLevel.Error, msg)
        {
        }

        public AirportException(string msg, Exception ex) : base(SeverityLevel.Error, msg, ex)
        {
        }
    }
}
