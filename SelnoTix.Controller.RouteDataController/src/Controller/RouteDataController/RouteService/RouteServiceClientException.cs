/*
 * A plain Exception subclass whose constructors pass an optional message and inner exception
 * straight to System.Exception.
 */
using System;

namespace SelnoTix.Controller.RouteDataController.RouteService
{
    public class RouteServiceClientException : Exception
    {
        public RouteServiceClientException() { }

        public RouteServiceClientException(string message) :
            base(message)
        { }

        /// <summary>
        /// Wrapping keeps the original failure available through InnerException for callers that
        /// catch this type.
        /// </summary>
        public RouteServiceClientException(string message, Exception innerException) :
            base(message, innerException)
        { }
    }
}
