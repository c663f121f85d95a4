using SelnoTix.Domain.Crew;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// A structural item that holds a load (fuel, cargo, crew or passengers) at its station.
	/// </summary>
	public abstract class ECompartmentSpecification : EStructuralItemSpecification
	{
		protected ECompartmentSpecification(Measurement<IUnit> station) : base(station)
		{
		}
	}

	public class ECargoCompartmentSpecification : ECompartmentSpecification
	{
		public ECargoCompartmentSpecification(Measurement<IUnit> station, ASMass maxCargoWeight) : base(station)
		{
			MaxCargoWeight = maxCargoWeight;
		}

		public ASMass MaxCargoWeight { get; set; }

		public override EStructuralItem GetSetupObject()
		{
			return new ECargoCompartment(this);
		}
	}

	/// <summary>
	/// A crew station; its weight is the one of its crew roles.
	/// </summary>
	public class ECrewCompartmentSpecification : ECompartmentSpecification
	{
		public ECrewCompartmentSpecification(Measurement<IUnit> station, ASMass weight) : base(station)
		{
			Weight = weight;
			CrewRoles = new List<ECrewRole>();
		}

		public ASMass Weight { get; set; }

		public List<ECrewRole> CrewRoles { get; }

		public override EStructuralItem GetSetupObject()
		{
			return new ECrewCompartment(this);
		}
	}

	public class EPaxCompartmentSpecification : ECompartmentSpecification
	{
		public EPaxCompartmentSpecification(Measurement<IUnit> station, int numberOfSeats) : base(station)
		{
			NumberOfSeats = numberOfSeats;
		}

		public int NumberOfSeats { get; set; }

		/// <summary>
		/// The compartment's place in the pax load order, as the AC6 file stores it.
		/// </summary>
		public string Preference { get; set; }

		public override EStructuralItem GetSetupObject()
		{
			return new EPaxCompartment(this);
		}
	}
}
