using System;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity.FlightDefaultAircraftConfiguration
{
    /// <summary>
    /// A default aircraft configuration rule of the account (acconfig.csv): for an aircraft (tail
    /// number) between two airports (any when empty), the mass and balance configuration and cruise
    /// profile (by id), the mass limits and the route to the destination a scheduled flight starts with.
    /// </summary>
    public class EDefaultAircraftConfiguration
    {
        public string TailNumber { get; set; }
        public string DepartureAirport { get; set; }
        public string DestinationAirport { get; set; }
        public int AircraftConfigurationId { get; set; } = -1;
        public int CruiseProfileId { get; set; } = -1;
        public ASMass MaxTakeOffMass { get; set; }
        public ASMass MaxLandingMass { get; set; }
        public string RouteToDestination { get; set; }

        public bool AppliesTo(EFlightSpecification flightSpec)
        {
            return Is(TailNumber, flightSpec.Aircraft?.TailNumber) && Is(DepartureAirport, flightSpec.DepartureAirport?.Identifier)
                && Is(DestinationAirport, flightSpec.DestinationAirport?.Identifier);
        }

        private static bool Is(string rule, string value)
        {
            return string.IsNullOrEmpty(rule) || string.Equals(rule, value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
