using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Entity.Mel
{
    /// <summary>A restriction an open MEL/CDL item puts on the flight; no value means no restriction.</summary>
    public class EMelValue<T> where T : struct
    {
        public T? Value { get; set; }
    }

    /// <summary>Whether a route's flight level keeps within the MEL's maximum flight level.</summary>
    public class EMelRouteFlightLevel
    {
        public bool Valid { get; set; }
    }

    /// <summary>One open MEL/CDL item of the aircraft: its number, remark, description and the limitation it gives.</summary>
    public class EMelLimitation
    {
        public string MelItemNo { get; set; }
        public string Remarks { get; set; }
        public string Description { get; set; }
        public string Limitation { get; set; }
    }

    /// <summary>
    /// The MEL state of a flight: the open items and the restrictions they put on it (pax, ETOPS,
    /// additional fuel), with whether the flight was already adjusted to them.
    /// </summary>
    public class EMelSpecification
    {
        public List<EMelLimitation> MelLimitations { get; set; } = new List<EMelLimitation>();
        public EMelValue<int> PaxLimit { get; set; }
        public bool? PaxLimitAdjusted { get; set; }
        public bool? MaxFlightLevelAdjusted { get; set; }
        public EMelValue<bool> EtopsAllowed { get; set; }
        public EMelValue<int> EtopsMinutes { get; set; }
        public EMelValue<int> AddFuelDeviation { get; set; }
        public EMelValue<int> MaxFlightLevel { get; set; }
        public EMelRouteFlightLevel MaxDestRouteFlightLevel { get; set; }
        public EMelRouteFlightLevel MaxAlt1RouteFlightLevel { get; set; }
        public EMelRouteFlightLevel MaxAlt2RouteFlightLevel { get; set; }
        public EMelRouteFlightLevel MaxDAltRouteFlightLevel { get; set; }
    }
}
