using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.Crew;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// The load state of one structural item of an aircraft for a flight, made from its
	/// specification by GetSetupObject.
	/// </summary>
	public abstract class EStructuralItem
	{
		protected EStructuralItem(EStructuralItemSpecification specification)
		{
			Specification = specification;
		}

		public EStructuralItemSpecification Specification { get; }

		public abstract ASMass calculateWeight();
	}

	public class ECargoCompartment : EStructuralItem
	{
		public ECargoCompartment(ECargoCompartmentSpecification specification) : base(specification)
		{
			CargoWeight = ASMass.Create();
		}

		public ASMass CargoWeight { get; set; }

		/// <summary>Luggage carried in the compartment besides the cargo.</summary>
		public ASMass LuggageWeight { get; set; } = ASMass.Create();

		public override ASMass calculateWeight()
		{
			return CargoWeight + LuggageWeight;
		}
	}

	/// <summary>
	/// Its roles start as copies of the specification's, so a flight's crew weights leave the
	/// aircraft unchanged.
	/// </summary>
	public partial class ECrewCompartment : EStructuralItem, IECrewCompartment
	{
		private readonly List<ECrew> crew = new List<ECrew>();

		public ECrewCompartment(ECrewCompartmentSpecification specification) : base(specification)
		{
			CrewRoles = specification.CrewRoles.Select(r => new ECrewRole(r.Name, r.Weight) { Type = r.Type }).ToList();
		}

		public List<ECrewRole> CrewRoles { get; }

		public IEnumerable<IECrew> GetCrew()
		{
			return crew;
		}

		public override ASMass calculateWeight()
		{
			ASMass mass = ASMass.Create();
			foreach (ECrewRole role in CrewRoles)
			{
				mass += role.Weight;
			}
			return mass;
		}
	}

	public partial class EPaxCompartment : EStructuralItem
	{
		public EPaxCompartment(EPaxCompartmentSpecification specification) : base(specification)
		{
			Weight = ASMass.Create();
		}

		public int NumberOfOccupiedSeats { get; set; }

		/// <summary>
		/// The mass of the passengers seated.
		/// </summary>
		public ASMass Weight { get; set; }
	}

	/// <summary>
	/// Fuel and ballast loaded in one tank; both start empty.
	/// </summary>
	public class EFuelTank : EStructuralItem
	{
		public EFuelTank(EFuelTankSpecification specification) : base(specification)
		{
			CurrentFuelAmount = ASMass.Create();
			CurrentBallastAmount = ASMass.Create();
		}

		public EFuelTankSpecification FuelTankSpecification => (EFuelTankSpecification)Specification;

		public ASMass CurrentFuelAmount { get; set; }

		public ASMass CurrentBallastAmount { get; set; }

		public override ASMass calculateWeight()
		{
			return CurrentFuelAmount + CurrentBallastAmount;
		}
	}
}
