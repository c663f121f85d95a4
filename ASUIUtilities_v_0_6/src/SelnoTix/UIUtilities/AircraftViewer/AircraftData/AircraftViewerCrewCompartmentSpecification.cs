/*
 * Crew compartment entry that adds the mass carried there to the shared compartment fields.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerCrewCompartmentSpecification : AircraftViewerCompartmentSpecification {
        public ASMass Weight { get; set; }
    }
}
