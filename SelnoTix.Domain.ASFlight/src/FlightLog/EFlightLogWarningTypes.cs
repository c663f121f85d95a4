namespace SelnoTix.Domain.ASFlight.FlightLog
{
    using System.ComponentModel;

    public enum EFlightLogWarningTypes
    {
        /// <summary>
        /// None is 0 and is the default when no warning is present.
        /// </summary>
        None = 0,

        /// <summary>
        /// The calculated zero fuel weight + calculated takeoff fuel is heavier than the MTOW.
        /// Simulate offloading PAX
        /// </summary>
        [Description("The calculated zero fuel weight + calculated take off fuel is heavier than the MTOW.\r\nSimulate offloading PAX")]
        PaxOffLoad,

        /// <summary>
        /// The calculated zero fuel weight + calculated takeoff fuel is heavier than the MTOW.
        /// Simulate offloading Cargo
        /// </summary>
        [Description("The calculated zero fuel weight + calculated take off fuel is heavier than the MTOW.\r\nSimulate offloading Cargo")]
        CargoOffLoad,

        /// <summary>
        /// Fewer passengers were planned by the calculation than were booked.
        /// </summary>
        PaxAutoOffloaded,

        /// <summary>
        /// Less load was planned by the calculation than was booked.
        /// </summary>
        LoadAutoOffloaded
    }
}
