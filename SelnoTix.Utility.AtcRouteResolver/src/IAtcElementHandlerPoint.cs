/*
 * Marks the Point handler; it adds nothing to IAtcElementHandlerCommon.
 */
namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerPoint : IAtcElementHandlerCommon
    {
    }
}
