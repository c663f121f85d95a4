using System;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Arguments of a filler's DataLoadError event: what could not be loaded.
    /// </summary>
    public class FillingErrorEventArgs : EventArgs
    {
        public FillingErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
