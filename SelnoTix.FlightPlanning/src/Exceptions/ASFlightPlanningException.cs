using System;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.Exceptions
{
    /// <summary>A fault of the flight-planning module (guide, load sheet, views).</summary>
    public class ASFlightPlanningException : ASException
    {
        public ASFlightPlanningException(string message, Exception innerException = null, SeverityLevel severity = SeverityLevel.Error)
            : base(severity, message, innerException)
        {
        }
    }
}
