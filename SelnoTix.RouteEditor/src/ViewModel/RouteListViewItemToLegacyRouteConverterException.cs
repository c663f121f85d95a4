/*
 * Defines an exception that wraps a causing exception together with a message.
 */
namespace SelnoTix.RouteEditor.ViewModel
{
    using System;

    public class RouteListViewItemToLegacyRouteConverterException : Exception
    {
        /// <summary>
        /// Only constructor; both arguments go unchanged to the base Exception.
        /// </summary>
        public RouteListViewItemToLegacyRouteConverterException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
