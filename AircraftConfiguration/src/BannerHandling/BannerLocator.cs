/*
 * A static banner messenger field that stays null until assigned.
 */
namespace AircraftConfiguration.BannerHandling
{
    internal static class BannerLocator
    {
        internal static IBannerMessenger BannerMessenger;
    }
}
