/*
 * Four maximum mass limits of an aircraft: ramp, take-off, landing and zero fuel, each as an
 * ASMass.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class MassAndBalanceData {
        public ASMass MaxRampMass { get; set; }
        public ASMass MaxTakeOffMass { get; set; }
        public ASMass MaxLandingMass { get; set; }
        public ASMass MaxZeroFuelMass { get; set; }
    }
}
