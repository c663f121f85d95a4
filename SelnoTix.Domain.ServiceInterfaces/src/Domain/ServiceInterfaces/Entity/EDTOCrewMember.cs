/*
 * Data contract named CrewMember that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "CrewMember")]
    public class EDTOCrewMember
    {
    }
}
