using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// Mass and balance of the loaded aircraft: the configuration's dry mass at its dry arm plus
	/// every structural item's weight at its station (moments in pounds).
	/// </summary>
	public partial class EAircraftState
	{
		IEStructure IEAircraftState.Structure => Structure;

		public ASMass DryEmptyMass => CurrentConfiguration?.BasicMass;

		public double DryEmptyArm => CurrentConfiguration?.DryArm?.BaseValue ?? 0;

		public ASMass GetBasicOperatingMass()
		{
			return DryEmptyMass ?? ASMass.Zero;
		}

		public double GetBasicOperatingArm()
		{
			return DryEmptyArm;
		}

		/// <summary>The same aircraft and profiles in the same configuration, with nothing loaded.</summary>
		public EAircraftState CreateBasicOperatingClone()
		{
			return new EAircraftState(Aircraft, new EStructure())
			{
				CurrentConfiguration = CurrentConfiguration,
				CurrentCruiseProfile = CurrentCruiseProfile,
				CurrentAlternateCruiseProfile = CurrentAlternateCruiseProfile,
				CurrentClimbProfile = CurrentClimbProfile,
				CurrentDescendProfile = CurrentDescendProfile
			};
		}

		public ASMass CalculateTotalWeight()
		{
			ASMass total = GetBasicOperatingMass();
			foreach (EStructuralItem item in Structure.GetAllItems())
			{
				total += item.calculateWeight();
			}
			return total;
		}

		/// <summary>The arm of the total moment; with no mass at all, the dry arm.</summary>
		public Measurement<IUnit> CalculateCenterOfGravity()
		{
			double mass = GetBasicOperatingMass().InPounds(), moment = mass * GetBasicOperatingArm();
			foreach (EStructuralItem item in Structure.GetAllItems())
			{
				double weight = item.calculateWeight().InPounds();
				mass += weight;
				moment += weight * item.Specification.Station.BaseValue;
			}
			return ASGenericMeasurement.CreateWithNoUnit(mass == 0 ? GetBasicOperatingArm() : moment / mass);
		}
	}

	public partial class EStructure
	{
		IEPaxCompartmentList IEStructure.PaxCompartmentList => PaxCompartmentList;
		IECrewCompartmentList IEStructure.CrewCompartmentList => CrewCompartmentList;

		internal static ASMass Sum(IEnumerable<EStructuralItem> items)
		{
			ASMass total = ASMass.Create();
			foreach (EStructuralItem item in items)
			{
				total += item.calculateWeight();
			}
			return total;
		}

		public IEnumerable<EStructuralItem> GetAllItems()
		{
			return CargoCompartmentList.Cast<EStructuralItem>().Concat(CrewCompartmentList).Concat(FuelTankList).Concat(PaxCompartmentList);
		}
	}

	public partial class EFuelTankList
	{
		public ASMass TotalFuelWeight()
		{
			ASMass total = ASMass.Create();
			foreach (EFuelTank tank in this)
			{
				total += tank.CurrentFuelAmount;
			}
			return total;
		}
	}

	/// <summary>
	/// Passenger weights follow the configuration's weight parameters per passenger type, plus
	/// the standard luggage for each passenger when it is enabled.
	/// </summary>
	public partial class EPaxCompartmentList
	{
		private bool standardLuggageEnabled;

		public IEWeightParameters WeightParameters { get; set; }

		/// <summary>A mix of passenger types once any compartment holds a standard load.</summary>
		public PaxLoadType PaxCompartmentLoadType => this.Any(c => c.PaxLoad is EStandardPaxLoad) ? PaxLoadType.PaxMix : PaxLoadType.NoPax;

		public bool StandardLuggageEnabled
		{
			get { return standardLuggageEnabled; }
			set
			{
				standardLuggageEnabled = value;
				UpdateStandardLuggage();
			}
		}

		/// <summary>Sets every compartment's passenger weight from its load.</summary>
		public void UpdateStandardLuggage()
		{
			foreach (EPaxCompartment compartment in this)
			{
				compartment.Weight = PaxWeight(compartment.PaxLoad);
			}
		}

		public ASMass TotalWeight => EStructure.Sum(this);

		private ASMass PaxWeight(EPaxLoad load)
		{
			IEWeightParameters p = WeightParameters;
			if (p == null)
			{
				return ASMass.Create();
			}
			ASMass weight = p.Adult * load.NumberOf(PaxTypes.Adult) + p.Male * load.NumberOf(PaxTypes.Male) + p.Female * load.NumberOf(PaxTypes.Female)
				+ p.Child * load.NumberOf(PaxTypes.Child) + p.Infant * load.NumberOf(PaxTypes.Infant);
			return StandardLuggageEnabled ? weight + p.StandardLuggage * load.TotalNumberOfPax() : weight;
		}
	}

	public partial class EPaxCompartment
	{
		/// <summary>The passengers' weight and the custom weight.</summary>
		public override ASMass calculateWeight()
		{
			return CustomWeight == null ? Weight : Weight + CustomWeight;
		}
	}

	public partial class ECrewCompartmentList
	{
		public ASMass TotalWeight => EStructure.Sum(this);
	}

	public partial class ECargoCompartmentList
	{
		public ASMass TotalWeight => EStructure.Sum(this);
	}
}
