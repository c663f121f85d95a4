namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    using System.ComponentModel;

    /// <summary>
    /// The calculation calculates more than on FltLog.
    /// It is neccesary to keep track of which FltLog
    /// object how which values.
    /// This is the objects.
    /// </summary>
    public enum PPSCalcFlightLogType
    {
        [Description("Route to destinatoin")]
        Destination,
        [Description("Route to alternate 1")]
        Alternate1,
        [Description("Route to alternate 2")]
        Alternate2,
        [Description("Dynamic Pitch point")]
        DPP,
        [Description("Route to DPP alternate 1")]
        DPPAlternate,
        [Description("Route to RIF airport")]
        RIF,
        [Description("Route to departure alternate")]
        DepartureAlternate,
        [Description("Route to PDP airport")]
        PDP
    }
}
