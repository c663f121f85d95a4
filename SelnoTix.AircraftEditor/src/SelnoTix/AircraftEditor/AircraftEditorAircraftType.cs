/*
 * Type-level data for an aircraft model: identification, fuel and weight units, runway and
 * temperature limits, the configuration list, fuel tanks and arms. TotalFuelCapacity is computed
 * by summing each tank's MaxCapacity converted to WeightUnit. It rounds with Math.Round's default
 * to-even rule, so 1234.5 gives 1234, and it needs FuelTankSpecifications and WeightUnit set.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer.Enums;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorAircraftType
    {
        public string AircraftModel { get; set; }
        public string AircraftIcaoType { get; set; }
        public AircraftHoldingRules HoldingRule { get; set; }
        public AircraftFuelType FuelType { get; set; }
        public IMassUnit WeightUnit { get; set; }
        public ASLength MinRunwayLength { get; set; }
        public string EngineName { get; set; }
        /// <summary>
        /// Not created by this class; code reaching Configurations through it must make sure it has
        /// been assigned.
        /// </summary>
        public AircraftEditorConfigurationList ConfigurationList { get; set; }
        public List<AircraftEditorFuelTankSpecification> FuelTankSpecifications { get; set; }
        public List<MassAndArm> ArmList { get; set; }
        public ASMass CompanyFuel { get; set; }
        public ASTime OxygenPaxTime { get; set; }
        public short MinOAT { get; set; }
        public short LimitOAT { get; set; }

        /// <summary>
        /// Readonly property
        /// </summary>
        public int TotalFuelCapacity => (int)System.Math.Round(FuelTankSpecifications.Sum(f => f.MaxCapacity.In(WeightUnit)), 0);

        public ASMass TaxiBurnRatePerMin { get; set; }
        public double MACPos { get; set; }
        public double MACChord { get; set; }

        /// <summary>
        /// GLC per ton
        /// </summary>
        public double GainLossCostTon { get; set; }
    }
}
