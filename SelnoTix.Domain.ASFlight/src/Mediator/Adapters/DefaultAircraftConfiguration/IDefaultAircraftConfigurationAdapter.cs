/*
 * Contract whose single method loads the default aircraft configuration entities as a sequence.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightDefaultAircraftConfiguration;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.DefaultAircraftConfiguration
{
    public interface IDefaultAircraftConfigurationAdapter
    {
        IEnumerable<EDefaultAircraftConfiguration> LoadDefaultAircraftConfigurations();
    }
}
