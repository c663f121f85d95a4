/*
 * Cargo compartment entry that adds a maximum load mass to the shared compartment fields.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerCargoCompartmentSpecification : AircraftViewerCompartmentSpecification {
        public ASMass MaxWeight { get; set; }
    }
}
