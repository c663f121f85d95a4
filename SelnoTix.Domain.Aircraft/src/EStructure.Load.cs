using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.Crew;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// Crew of a flight: each member takes the first free role of its type.
	/// </summary>
	public partial class ECrewCompartmentList
	{
		public void AddCrewByType(ICrewMember crewMember, CrewType crewType)
		{
			foreach (ECrewCompartment compartment in this)
			{
				if (compartment.AddCrew(crewMember, crewType))
				{
					return;
				}
			}
		}

		public List<IECrew> GetCrewByType(CrewType crewType)
		{
			return GetAllCrew().Where(c => c.CrewRole.Type == crewType).ToList();
		}

		public List<IECrew> GetAllCrew()
		{
			return this.SelectMany(c => c.GetCrew()).ToList();
		}

		public bool HasRoomFor(CrewType crewType)
		{
			return this.Any(c => c.FreeRole(crewType) != null);
		}
	}

	public partial class ECrewCompartment
	{
		internal ECrewRole FreeRole(CrewType crewType)
		{
			return CrewRoles.FirstOrDefault(r => r.Type == crewType && crew.All(c => c.CrewRole != r));
		}

		internal bool AddCrew(ICrewMember crewMember, CrewType crewType)
		{
			ECrewRole role = FreeRole(crewType);
			if (role != null)
			{
				crew.Add(new ECrew(crewMember, role));
			}
			return role != null;
		}
	}

	/// <summary>
	/// The passengers of a compartment: a count of adults, or a standard load by male, female,
	/// child and infant.
	/// </summary>
	public abstract class EPaxLoad
	{
		public abstract int NumberOf(PaxTypes paxType);

		internal abstract void Set(PaxTypes paxType, int number);

		/// <summary>Infants sit on a lap.</summary>
		public int OccupiedSeats()
		{
			return NumberOf(PaxTypes.Adult) + NumberOf(PaxTypes.Male) + NumberOf(PaxTypes.Female) + NumberOf(PaxTypes.Child);
		}

		public int TotalNumberOfPax()
		{
			return OccupiedSeats() + NumberOf(PaxTypes.Infant);
		}

		internal static bool IsStandardType(PaxTypes paxType)
		{
			return paxType == PaxTypes.Male || paxType == PaxTypes.Female || paxType == PaxTypes.Child || paxType == PaxTypes.Infant;
		}

		internal static EPaxLoad CreateFor(PaxTypes paxType)
		{
			return IsStandardType(paxType) ? new EStandardPaxLoad() : (EPaxLoad)new EAdultPaxLoad();
		}

		/// <summary>The load of one leg's compartment copied for the same compartment of the next leg.</summary>
		public static EPaxLoad CreateCopy(EPaxCompartment from, EPaxCompartment to)
		{
			EPaxLoad copy = from.PaxLoad is EStandardPaxLoad ? new EStandardPaxLoad() : (EPaxLoad)new EAdultPaxLoad();
			foreach (PaxTypes paxType in new[] { PaxTypes.Adult, PaxTypes.Male, PaxTypes.Female, PaxTypes.Child, PaxTypes.Infant })
			{
				if (IsStandardType(paxType) == copy is EStandardPaxLoad)
				{
					copy.Set(paxType, from.PaxLoad.NumberOf(paxType));
				}
			}
			return copy;
		}
	}

	/// <summary>
	/// Adults counted alone; commercial no-pax loads count here too.
	/// </summary>
	public class EAdultPaxLoad : EPaxLoad
	{
		public int AdultPax { get; set; }

		public override int NumberOf(PaxTypes paxType)
		{
			return paxType == PaxTypes.Adult || paxType == PaxTypes.CommercialNoPax ? AdultPax : 0;
		}

		internal override void Set(PaxTypes paxType, int number)
		{
			if (paxType == PaxTypes.Adult || paxType == PaxTypes.CommercialNoPax)
			{
				AdultPax = number;
			}
		}
	}

	public class EStandardPaxLoad : EPaxLoad
	{
		public int MalePax { get; set; }
		public int FemalePax { get; set; }
		public int ChildPax { get; set; }
		public int InfantPax { get; set; }

		public override int NumberOf(PaxTypes paxType)
		{
			switch (paxType)
			{
				case PaxTypes.Male: return MalePax;
				case PaxTypes.Female: return FemalePax;
				case PaxTypes.Child: return ChildPax;
				case PaxTypes.Infant: return InfantPax;
				default: return 0;
			}
		}

		internal override void Set(PaxTypes paxType, int number)
		{
			switch (paxType)
			{
				case PaxTypes.Male: MalePax = number; break;
				case PaxTypes.Female: FemalePax = number; break;
				case PaxTypes.Child: ChildPax = number; break;
				case PaxTypes.Infant: InfantPax = number; break;
			}
		}
	}

	public partial class EPaxCompartment
	{
		private EPaxLoad paxLoad = new EAdultPaxLoad();

		public EPaxLoad PaxLoad
		{
			get { return paxLoad; }
			set
			{
				paxLoad = value;
				NumberOfOccupiedSeats = value.OccupiedSeats();
			}
		}

		/// <summary>A load given by weight on top of the passengers counted.</summary>
		public ASMass CustomWeight { get; set; }

		public int FreeSeats => ((EPaxCompartmentSpecification)Specification).NumberOfSeats - PaxLoad.OccupiedSeats();
	}

	/// <summary>
	/// Passengers are seated compartment by compartment in list order up to the seats of each;
	/// those beyond the last seat go to the last compartment. Infants take no seat and go with
	/// the first compartments.
	/// </summary>
	public partial class EPaxCompartmentList
	{
		public void EmptyPaxCompartments()
		{
			foreach (EPaxCompartment compartment in this)
			{
				compartment.PaxLoad = compartment.PaxLoad is EStandardPaxLoad ? new EStandardPaxLoad() : (EPaxLoad)new EAdultPaxLoad();
			}
			UpdateStandardLuggage();
		}

		/// <summary>
		/// Every compartment takes a standard load; empty gives empty loads, otherwise adults
		/// stay as male passengers.
		/// </summary>
		public void ChangePaxCompartmentsToStandardLoad(bool empty)
		{
			foreach (EPaxCompartment compartment in this)
			{
				EStandardPaxLoad load = new EStandardPaxLoad();
				if (!empty)
				{
					load.MalePax = compartment.PaxLoad.NumberOf(PaxTypes.Adult) + compartment.PaxLoad.NumberOf(PaxTypes.Male);
					load.FemalePax = compartment.PaxLoad.NumberOf(PaxTypes.Female);
					load.ChildPax = compartment.PaxLoad.NumberOf(PaxTypes.Child);
					load.InfantPax = compartment.PaxLoad.NumberOf(PaxTypes.Infant);
				}
				compartment.PaxLoad = load;
			}
			UpdateStandardLuggage();
		}

		/// <summary>
		/// Sets the number of passengers of a type: resetAll empties every compartment first
		/// (into the load kind of the type), otherwise only that type is taken off before
		/// seating.
		/// </summary>
		public void SetPax(int number, PaxTypes paxType, bool resetAll)
		{
			paxType = Normalize(paxType);
			foreach (EPaxCompartment compartment in this)
			{
				if (resetAll || EPaxLoad.IsStandardType(paxType) != compartment.PaxLoad is EStandardPaxLoad)
				{
					compartment.PaxLoad = EPaxLoad.CreateFor(paxType);
				}
				else
				{
					compartment.PaxLoad.Set(paxType, 0);
					compartment.PaxLoad = compartment.PaxLoad;
				}
			}
			AddPax(number, paxType);
		}

		/// <summary>Adds passengers of a type to those already seated.</summary>
		public void AddPax(int number, PaxTypes paxType)
		{
			paxType = Normalize(paxType);
			if (Count == 0 || number <= 0)
			{
				UpdateStandardLuggage();
				return;
			}
			foreach (EPaxCompartment compartment in this)
			{
				if (EPaxLoad.IsStandardType(paxType) != compartment.PaxLoad is EStandardPaxLoad)
				{
					compartment.PaxLoad = EPaxLoad.CreateFor(paxType);
				}
			}
			foreach (EPaxCompartment compartment in this)
			{
				int seated = paxType == PaxTypes.Infant ? number : System.Math.Min(number, System.Math.Max(0, compartment.FreeSeats));
				Seat(compartment, paxType, seated);
				number -= seated;
			}
			Seat(this[Count - 1], paxType, number);
			UpdateStandardLuggage();
		}

		public int TotalNumberOf(PaxTypes paxType)
		{
			paxType = Normalize(paxType);
			return this.Sum(c => c.PaxLoad.NumberOf(paxType));
		}

		public int TotalNumberOfPax()
		{
			return this.Sum(c => c.PaxLoad.TotalNumberOfPax());
		}

		private static void Seat(EPaxCompartment compartment, PaxTypes paxType, int number)
		{
			if (number > 0)
			{
				compartment.PaxLoad.Set(paxType, compartment.PaxLoad.NumberOf(paxType) + number);
				compartment.PaxLoad = compartment.PaxLoad;
			}
		}

		private static PaxTypes Normalize(PaxTypes paxType)
		{
			return paxType == PaxTypes.MaleAdult ? PaxTypes.Male : paxType == PaxTypes.FemaleAdult ? PaxTypes.Female : paxType;
		}
	}
}
