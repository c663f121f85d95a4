/*
 * Contract that returns the aircraft RAIM settings entities an implementing adapter supplies.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASFlight.Entity.FlightRaimSettings;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.RaimPrediction
{
    public interface IMRaimSettingsAdapter
    {
        
        IEnumerable<EAircraftRaimSettings> GetRaimSettings();

    }
}
