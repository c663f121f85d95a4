/*
 * Four outcome levels: skipped, fully or partially successful, and failed.
 */
namespace SelnoTix.Utility.AtcRouteResolver
{
    internal enum HandlingStatus
    {
        Skipped,
        FullySuccessful,
        PartiallySuccessful,
        Failed
    }
}
