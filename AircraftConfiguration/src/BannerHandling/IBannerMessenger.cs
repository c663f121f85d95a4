/*
 * Exposes a banner view model and reports error message text.
 */
using SelnoTix.FlightPlanningViewBaseClasses;

namespace AircraftConfiguration.BannerHandling
{
    internal interface IBannerMessenger
    {
        BannerViewModel Banner { get; }
        void NotifyErrorFeedback(string message);
    }
}
