using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.FlightSpecification;

namespace SelnoTix.Domain.ASFlight.Entity.FlightTaxi
{
    /// <summary>
    /// A taxi time rule of the account (taxi.csv): taxi-out and taxi-in minutes and fuel (kg) of the
    /// flights it applies to.
    /// </summary>
    public class ETaxi : EFlightMatchRule
    {
        public int TimeOut { get; set; }
        public int TimeIn { get; set; }
        public double FuelOutKg { get; set; }
        public double FuelInKg { get; set; }
    }

    public class ETaxiMatcher : EFlightMatchRuleMatcher<ETaxi>
    {
        public ETaxiMatcher(IEnumerable<ETaxi> taxiItems) : base(taxiItems) { }
    }
}
