/*
 * Gathers an aircraft's compartment specifications into four lists: crew, fuel tanks, passengers
 * and cargo. The constructor creates all four lists empty, the Add methods append to them, and the
 * list properties expose the lists or replace them outright. MaximumFuelCapacity,
 * MaximumPaxCapacity and MaximumCargoCapacity each sum a single list. Their results therefore
 * reflect whatever that list holds at the moment of the call.
 */
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;

namespace SelnoTix.Domain.Aircraft
{
	public class EStructureSpecification
	{
		private List<ECrewCompartmentSpecification> crewCompartmentwSpecifications;
		private List<EFuelTankSpecification> fuelTankSpecifications;
		private List<EPaxCompartmentSpecification> paxCompartmentSpecifications;
		private List<ECargoCompartmentSpecification> cargoCompartmentSpecifications;


		public List<ECrewCompartmentSpecification> CrewCompartmentSpecifications
		{
			get { return crewCompartmentwSpecifications; }
			// The setters store the caller's list itself, so later Add calls and totals work on
			// that same list.
			set { crewCompartmentwSpecifications = value; }
		}

		public List<EFuelTankSpecification> FuelTankSpecifications
		{
			get { return fuelTankSpecifications; }
			set { fuelTankSpecifications = value; }
		}

		public List<EPaxCompartmentSpecification> PaxCompartmentSpecifications
		{
			get { return paxCompartmentSpecifications; }
			set { paxCompartmentSpecifications = value; }
		}

		public List<ECargoCompartmentSpecification> CargoCompartmentSpecifications
		{
			get { return cargoCompartmentSpecifications; }
			set { cargoCompartmentSpecifications = value; }
		}



		public EStructureSpecification()
		{
			fuelTankSpecifications = new List<EFuelTankSpecification>();
			cargoCompartmentSpecifications = new List<ECargoCompartmentSpecification>();
			paxCompartmentSpecifications = new List<EPaxCompartmentSpecification>();
			crewCompartmentwSpecifications = new List<ECrewCompartmentSpecification>();
		}

		/// <summary>
		/// None of the Add methods checks for duplicates, so a specification added twice counts
		/// twice in the totals.
		/// </summary>
		public void AddFuelTankSpecification(EFuelTankSpecification fuelSpec)
		{
			fuelTankSpecifications.Add(fuelSpec);
		}
		public void AddCargoSpecification(ECargoCompartmentSpecification cargoSpec)
		{
			cargoCompartmentSpecifications.Add(cargoSpec);
		}
		public void AddPaxSpecification(EPaxCompartmentSpecification paxSpec)
		{
			paxCompartmentSpecifications.Add(paxSpec);
		}

		public void AddCrewCompartmentSpecification(ECrewCompartmentSpecification crewSpec)
		{
			crewCompartmentwSpecifications.Add(crewSpec);
		}

		public ASMass MaximumFuelCapacity()
		{
			// The sum starts from ASMass.Create() and grows by each tank's MaxCapacity, so with no
			// tanks the result is that starting mass.
			ASMass mass = ASMass.Create();

			foreach (EFuelTankSpecification tank in fuelTankSpecifications)
			{
				mass += tank.MaxCapacity;
			}

			return mass;

		}

		public int MaximumPaxCapacity()
		{
			// For example, compartments of 12 and 150 seats give 162, and an empty list gives 0.
			int seats = 0;

			foreach (EPaxCompartmentSpecification comp in paxCompartmentSpecifications)
			{
				seats += comp.NumberOfSeats;
			}

			return seats;
		}

		public ASMass MaximumCargoCapacity()
		{
			// Same pattern as the fuel total, but adding each compartment's MaxCargoWeight.
			ASMass mass = ASMass.Create();

			foreach (ECargoCompartmentSpecification compart in cargoCompartmentSpecifications)
			{
				mass += compart.MaxCargoWeight;
			}
			return mass;
		}

	}
}
