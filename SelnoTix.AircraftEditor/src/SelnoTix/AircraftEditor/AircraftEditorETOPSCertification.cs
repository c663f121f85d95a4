/*
 * Certification subtype adding an ETOPS approach fuel mass and a DrawCircleOnCB flag.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorETOPSCertification : AircraftEditorAircraftCertification
    {
        public ASMass ETOPSApproachFuel { get; set; }
        public bool DrawCircleOnCB { get; set; }
    }
}
