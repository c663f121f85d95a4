/*
 * Exposes the class's SIDSTAR calculation options through the IEFlightSpecification interface as
 * an explicit member.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public partial class EFlightSpecification
    {
        IESIDSTARCalculationSpecification IEFlightSpecification.SIDSTARCalculationOptions => SIDSTARCalculationOptions;
    }
}
