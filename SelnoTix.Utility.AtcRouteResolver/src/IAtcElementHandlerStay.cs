/*
 * Marks the Stay handler; it adds nothing to IAtcElementHandlerCommon.
 */
namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerStay : IAtcElementHandlerCommon
    {
    }
}
