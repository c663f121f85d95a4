using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.Crew
{
	/// <summary>
	/// A crew member of the user's crew list.
	/// </summary>
	public class ECrewMember : ICrewMember
	{
		public string CrewMemberID { get; set; }
		public string FullName { get; set; }
		public string GSMNumber { get; set; }
		public string IDNumber { get; set; }
		public string Role { get; set; }
	}

	/// <summary>
	/// A crew member not in the crew list, built from a flight's own data.
	/// </summary>
	public class ECustomCrewMember : ECrewMember
	{
	}
}
