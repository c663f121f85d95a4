using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.Crew;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>The compartments of a list, read as its structural items (by index).</summary>
	public partial class ECargoCompartmentList
	{
		public List<ECargoCompartment> StructuralItems => this;
	}

	public partial class EPaxCompartmentList
	{
		public List<EPaxCompartment> StructuralItems => this;
	}

	public partial class ECrewCompartmentList
	{
		public List<ECrewCompartment> StructuralItems => this;
	}

	public partial class ECrewCompartment
	{
		/// <summary>The crew placed in the compartment's roles.</summary>
		public IEnumerable<IECrew> Crew => GetCrew();

		/// <summary>
		/// Places the member in the compartment's role of the same name as the given one (another
		/// compartment's), else in a free role of its type; false when no role is free.
		/// </summary>
		public bool AddCrew(IECrewRole crewRole, ICrewMember crewMember)
		{
			ECrewRole role = CrewRoles.FirstOrDefault(r => r.Name == crewRole.Name && crew.All(c => c.CrewRole != r)) ?? FreeRole(crewRole.Type);
			if (role != null)
			{
				crew.Add(new ECrew(crewMember, role));
			}
			return role != null;
		}
	}
}
