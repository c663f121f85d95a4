/*
 * Holds the display names used for the male, female, child and infant passenger types.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerNameParameters {
        public string MalePaxTypeName { get; set; }

        public string FemalePaxTypeName { get; set; }

        public string ChildrenPaxTypeName { get; set; }

        public string InfantPaxTypeName { get; set; }
    }
}
