/*
 * Links a crew member to the role assigned on this crew.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IECrew
    {
        ICrewMember CrewMember { get; }
        IECrewRole CrewRole { get; }
    }
}
