/*
 * Certification entry adding an approach fuel mass and a flag for drawing a circle on CB.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerETOPSCertification : AircraftViewerAircraftCertification {
        public ASMass ETOPSApproachFuel { get; set; }

        public bool DrawCircleOnCB { get; set; }
    }
}
