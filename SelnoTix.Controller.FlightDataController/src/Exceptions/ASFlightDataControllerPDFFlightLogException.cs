using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Controller.FlightDataController.Exceptions
{
    /// <summary>The PDF flight log of the controller's flight could not be made.</summary>
    public class ASFlightDataControllerPDFFlightLogException : ASFlightException
    {
        public ASFlightDataControllerPDFFlightLogException(string message, Exception innerException)
            : base(message, SeverityLevel.Error, innerException)
        {
        }
    }
}
