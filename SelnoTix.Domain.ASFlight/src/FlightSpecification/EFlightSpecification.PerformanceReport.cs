namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        /// <summary>
        /// The flight as the performance report names it: flight number, airport pair, departure time and aircraft.
        /// </summary>
        public string PerformanceReportFlightSpecDetails => MagicStringWithTime + " " + Aircraft?.Name;
    }
}
