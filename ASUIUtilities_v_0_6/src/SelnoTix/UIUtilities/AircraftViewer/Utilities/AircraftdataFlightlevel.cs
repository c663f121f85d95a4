/*
 * Mutable wrapper for a flight level stored as one integer.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.Utilities
{
    public class AircraftdataFlightlevel
    {
        public int Level { get; set; }

        public AircraftdataFlightlevel(int level)
        {
            Level = level;
        }
    }
}
