/*
 * Exposes a crew member's identifiers, name, phone number and role as read-only strings.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface ICrewMember
    {
        string CrewMemberID { get; }
        string FullName { get; }
        string GSMNumber { get; }
        string IDNumber { get; }
        string Role { get; }
    }
}
