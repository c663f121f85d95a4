/*
 * Describes one loading configuration of an aircraft: its dry mass and arm, passenger name and
 * weight parameters, compartment lists, crew count, automatic loading strategies and the field 18
 * text for ATC.
 */
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerConfiguration {
        /// <summary>
        /// The weight unit is fixed at construction and has no setter, so a configuration cannot
        /// switch units later; every other member is settable and the compartment lists start out
        /// null.
        /// </summary>
        public AircraftViewerConfiguration(IMassUnit aircraftWeightUnit) {
            this.AircraftWeightUnit = aircraftWeightUnit;
        }

        public string Name { get; set; }

        public ASMass DryMass { get; set; }

        public int DryMassAmount { get; set; }

        public Measurement<IUnit> DryArm { get; set; }

        public AircraftViewerNameParameters NameParameters { get; set; }

        public AircraftViewerWeightParameters WeightParameters { get; set; }

        public List<IAircraftPaxCompartmentSpecification> PaxCompartments { get; set; }

        public List<AircraftViewerCargoCompartmentSpecification> CargoCompartments { get; set; }

        public List<AircraftViewerCrewCompartmentSpecification> CrewCompartments { get; set; }

        public IMassUnit AircraftWeightUnit { get; }

        public short NumberOfCrew { get; set; }

        public AircraftViewerPaxLoadStrategy AutoloadPax { get; set; }

        public bool IsPaxPriorityVisible { get; set; }

        public AircraftViewerCargoLoadStrategy AutoloadCargo { get; set; }

        public string ATCField18 { get; set; }
    }
}
