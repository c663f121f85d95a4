/*
 * One fuel tank: identifier, ballast flag, station and maximum capacity;
 * AircraftViewerAircraftType sums MaxCapacity over every tank, ballast ones included.
 */
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerFuelTankSpecification {
        public string Identifier { get; set; }

        public bool IsBallastTank { get; set; }

        public Measurement<IUnit> Station { get; set; }

        public ASMass MaxCapacity { get; set; }
    }
}
