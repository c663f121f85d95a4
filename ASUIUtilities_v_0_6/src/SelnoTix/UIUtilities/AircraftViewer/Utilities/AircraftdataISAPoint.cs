/*
 * Ties a flight level to an ISA deviation; only the deviation can change, which is how a deviation
 * rename moves points.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.Utilities
{
    public class AircraftdataISAPoint
    {
        public int Level { get; }
        public int IsaDeviation { get; set; }

        public AircraftdataISAPoint(int level, int isaDeviation)
        {
            Level = level;
            IsaDeviation = isaDeviation;
        }

    }
}
