/*
 * Names six route kinds: main, two alternates, take-off alternate, RcfDest2 and RcfDest2Alt.
 */
namespace SelnoTix.LegacyFoundation.LanvaDex
{
    public enum RouteType
    {
        Main,
        Alternate1,
        Alternate2,
        TakeOffAlternate,
        RcfDest2,
        RcfDest2Alt
    }
}
