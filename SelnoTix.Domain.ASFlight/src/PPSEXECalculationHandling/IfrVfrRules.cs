/*
 * Assembly-internal enum with IFR as its first, zero-valued member and VFR second.
 */
namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    internal enum IfrVfrRules
    {
        IFR,
        VFR
    }
}
