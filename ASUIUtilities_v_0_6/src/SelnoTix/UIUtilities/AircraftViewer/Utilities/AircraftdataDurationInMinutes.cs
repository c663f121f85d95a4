/*
 * Mutable wrapper around a whole number of minutes, with no range check.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.Utilities
{
    public class AircraftdataDurationInMinutes
    {
        public int Duration { get; set; }

        public AircraftdataDurationInMinutes(int duration)
        {
            Duration = duration;
        }
    }
}
