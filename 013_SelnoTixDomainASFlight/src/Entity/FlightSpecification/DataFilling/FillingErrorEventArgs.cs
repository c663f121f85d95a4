using System;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Arguments of a filler's DataLoadError event.
    /// </summary>
    public class FillingErrorEventArgs : EventArgs
    {
    }
}
