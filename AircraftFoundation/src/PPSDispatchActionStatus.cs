/*
 * Tracks a dispatch action from not started through its outcome.
 */
namespace AircraftFoundation
{
    public enum PPSDispatchActionStatus
    {
        None,
        Running,
        Succeeded,
        Failed
    }
}
