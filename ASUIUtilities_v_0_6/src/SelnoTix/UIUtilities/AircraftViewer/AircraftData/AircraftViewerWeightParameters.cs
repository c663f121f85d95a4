/*
 * Standard masses per passenger type and for luggage; AdultPaxWeight is a separate value alongside
 * the male and female masses, not derived from them.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerWeightParameters {
        public ASMass MalePaxWeight { get; set; }

        public ASMass FemalePaxWeight { get; set; }

        public ASMass ChildrenPaxWeight { get; set; }

        public ASMass InfantPaxWeight { get; set; }

        public ASMass StandardLuggagePaxWeight { get; set; }

        public ASMass AdultPaxWeight { get; set; }
    }
}
