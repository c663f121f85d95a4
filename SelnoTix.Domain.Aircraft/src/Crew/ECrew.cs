using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.Crew
{
	/// <summary>
	/// A crew member seated in a crew compartment in one of its roles.
	/// </summary>
	public class ECrew : IECrew
	{
		public ECrew(ICrewMember crewMember, IECrewRole crewRole)
		{
			CrewMember = crewMember;
			CrewRole = crewRole;
		}

		public ICrewMember CrewMember { get; }

		public IECrewRole CrewRole { get; }
	}

	/// <summary>
	/// A role of a crew compartment with the weight counted for it.
	/// </summary>
	public class ECrewRole : IECrewRole
	{
		public ECrewRole(string name, ASMass weight)
		{
			Name = name;
			Weight = weight;
		}

		public string Name { get; }

		public ASMass Weight { get; set; }

		public CrewType Type { get; set; }
	}
}
