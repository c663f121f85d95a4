/*
 * Shared base for passenger, cargo and crew compartments: a numeric Id, a text identifier and a
 * station measurement.
 */
using SelnoTix.Utility.ASUnits;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public abstract class AircraftViewerCompartmentSpecification : IAircraftCompartmentSpecification {
        public int Id { get; set; }

        public string Identifier { get; set; }

        public Measurement<IUnit> Station { get; set; }
    }
}
