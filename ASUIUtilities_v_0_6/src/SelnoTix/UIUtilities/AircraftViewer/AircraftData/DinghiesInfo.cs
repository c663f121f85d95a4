/*
 * Dinghy details held by ATCInfo: count, capacity, cover flag and colour.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class DinghiesInfo {
        public int NumberOfDinghies { get; set; }

        public int DinghiesCapacity { get; set; }

        public bool DoesDinghiesHaveCover { get; set; }

        public string DinghiesColor { get; set; }
    }
}
