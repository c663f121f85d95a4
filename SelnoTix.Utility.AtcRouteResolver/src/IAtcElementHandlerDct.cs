/*
 * Marks the Dct handler; it adds nothing to IAtcElementHandlerCommon.
 */
namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerDct : IAtcElementHandlerCommon
    {
    }
}
