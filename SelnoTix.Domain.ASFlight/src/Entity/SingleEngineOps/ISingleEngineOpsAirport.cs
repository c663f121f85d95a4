/*
 * Describes one airport for single-engine operations with its position, a range and a safety
 * margin as ASLength values, and settable members for a SqlGeography range shape and the ASLength
 * named BasedOnFlightlevel.
 */
namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    using global::SelnoTix.NavigationDatabase.Interfaces;
    using Microsoft.SqlServer.Types;
    using SelnoTix.Utility.ASUnits.Length;
    using SelnoTix.Utility.ASGeometry.Coordinates;

    public interface ISingleEngineOpsAirport
    {
        IAirport Airport { get; }

        double Latitude { get; }

        double Longitude { get; }

        ASLength Range { get; }

        ISphericalCoordinate ReferencePosition { get; }

        SqlGeography SingleEngineRangeShape { get; set; }

        ASLength BasedOnFlightlevel { get; set; }

        ASLength SafetyMargin { get; }
    }
}
