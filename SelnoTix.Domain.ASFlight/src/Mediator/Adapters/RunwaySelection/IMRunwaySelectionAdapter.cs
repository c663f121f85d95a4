using SelnoTix.Domain.ASFlight.Entity.RunwaySelection;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.RunwaySelection
{
    /// <summary>
    /// Provides access to adapter which provides access to the runway selection database.
    /// </summary>
    public interface IMRunwaySelectionAdapter
    {
        /// <summary>
        /// Returns set of runway selection given flight specification
        /// </summary>
        IEnumerable<ERunwaySelection> GetRunwaySelections(IEFlightSpecification flightspecification);
        /// <summary>
        /// Runways are grouped per airport, depending on the flight specification.
        /// </summary>
        IEnumerable<EAirportRunwayCollection> GetAllRunways(IEFlightSpecification flightSpecification);
    }
}
