using DomainEntity = SelnoTix.Domain.ServiceInterfaces.Entity;

namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    public partial class EDTOAirport
    {
        /// <summary>The domain's DTO airport (an airport's ToDTOAirport) as the NM service takes it.</summary>
        public static implicit operator EDTOAirport(DomainEntity.EDTOAirport airport) =>
            airport == null ? null : new EDTOAirport
            {
                ICAOCode = airport.Identifier,
                Position = airport.Position == null ? null : new EDTOSphericPoint
                {
                    Latitude = airport.Position.Latitude,
                    Longitude = airport.Position.Longitude,
                    Elevation = airport.Position.Elevation
                }
            };
    }
}
