/*
 * Text helpers for ATC items with speed and altitude: tests for an initial setting or a change
 * report, extraction of each component, and removal of the speed/altitude part.
 */
namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerSpeedAltitude
    {
        bool ContainsInitialSpeedAltitude( string atcItem );

        string ExtractInitialSpeedComponent( string atcItem );

        string ExtractInitialAltitudeComponent( string atcItem );

        bool ContainsSpeedAltitudeChangeReport( string atcItem );

        string ExtractChangedSpeedComponent( string atcItem );

        string ExtractChangedAltitudeComponent( string atcItem );

        string RemoveSpeedAltitude( string atcItem );
    }
}
