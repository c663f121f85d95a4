using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Entity
{
    /// <summary>
    /// The kind of data a change of the flight touched; metadata changes need no new defaults
    /// or calculation.
    /// </summary>
    public enum EFlightDataChangedGroups
    {
        FlightData,
        MetaData
    }

    /// <summary>One change made to the flight, with the kind of data it touched.</summary>
    public class EFlightDataChangedEventArgs : EventArgs
    {
        public EFlightDataChangedGroups DataChangedGroup { get; set; }
    }

    /// <summary>Raised when a transaction on the flight ends, with the changes made in it.</summary>
    public class ASTransactionEndedEventArgs : EventArgs
    {
        public List<EFlightDataChangedEventArgs> EventArgs { get; } = new List<EFlightDataChangedEventArgs>();
    }
}
