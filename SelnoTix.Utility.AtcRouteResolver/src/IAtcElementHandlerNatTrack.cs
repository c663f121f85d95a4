/*
 * Marks the NatTrack handler; it adds nothing to IAtcElementHandlerCommon.
 */
namespace SelnoTix.Utility.AtcRouteResolver
{
    internal interface IAtcElementHandlerNatTrack : IAtcElementHandlerCommon
    {
    }
}
