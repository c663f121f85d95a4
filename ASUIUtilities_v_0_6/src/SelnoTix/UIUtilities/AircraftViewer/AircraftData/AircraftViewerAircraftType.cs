/*
 * Holds the fixed description of one aircraft type: identity, fuel type and weight unit,
 * configurations, fuel tanks, arm list and operating limits. Only TotalFuelCapacity is computed;
 * it reads FuelTankSpecifications and WeightUnit, so both must be set before it is read.
 */
using SelnoTix.UIUtilities.AircraftViewer.Enums;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerAircraftType {
        /// <summary>
        /// This should be the manufacturer name plus the type, e.g.
        /// "Boeing 777-300ER"
        /// </summary>
        public string AircraftModel { get; set; }

        public string AircraftIcaoType { get; set; }

        public AircraftHoldingRules HoldingRule { get; set; }

        public AircraftFuelType FuelType { get; set; }

        /// <summary>
        /// The unit of weight used to construct the aircraft viewer.
        /// </summary>
        public IMassUnit WeightUnit { get; set; }

        public ASLength MinRunwayLength { get; set; }

        public string EngineName { get; set; }

        public AircraftViewerConfigurationList ConfigurationList { get; set; }

        public List<AircraftViewerFuelTankSpecification> FuelTankSpecifications { get; set; }

        public List<MassAndArm> ArmList { get; set; }

        public ASMass CompanyFuel { get; set; }

        public ASTime OxygenPaxTime { get; set; }

        public short MinOAT { get; set; }

        public short LimitOAT { get; set; }

        public double MACPos { get; set; }

        public double MACChord { get; set; }

        public double GainLossCostTon { get; set; }

        /// <summary>
        /// Sums every tank's MaxCapacity expressed in WeightUnit, ballast tanks included, and
        /// rounds to the nearest whole number; tanks of 1200.4 and 800.3 in that unit give 2000.7,
        /// returned as 2001. A null tank list throws, and an empty list gives 0.
        /// </summary>
        public int TotalFuelCapacity {
            get {
                return (int)Math.Round(FuelTankSpecifications.Sum(f => f.MaxCapacity.In(WeightUnit)));
            }
        }

        public ASMass TaxiBurnRatePerMin { get; set; }


        public AircraftViewerAircraftType() {
        }

    }
}
