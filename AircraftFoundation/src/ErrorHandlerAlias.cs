namespace ErrorHandler
{
    /// <summary>
    /// The name under which the other folders call <see cref="AircraftFoundation.Errorhandler"/>.
    /// </summary>
    public class ErrorHandler : AircraftFoundation.Errorhandler
    {
    }
}
