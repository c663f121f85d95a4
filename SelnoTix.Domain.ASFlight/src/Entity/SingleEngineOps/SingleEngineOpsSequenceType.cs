/*
 * None is 0; Climb through Descend are implicitly numbered 1 to 4.
 */
namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    public enum SingleEngineOpsSequenceType
    {
        None = 0,
        Climb,
        InsideGlideRange,
        OutsideGlideRange,
        Descend
    }
}
