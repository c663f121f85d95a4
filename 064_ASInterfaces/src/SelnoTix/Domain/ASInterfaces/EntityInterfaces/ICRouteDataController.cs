using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface ICRouteDataController
    {
        IEFlightSpecification FlightSpecification { get; }
        DateTime DepartureTime { get; }
        int Flightlevel { get; }
        int MelMaxFlightlevel { get; }
        bool ShowAllRouteTypes { get; }
        IEFlightRules GetFlightRules();
    }
}
