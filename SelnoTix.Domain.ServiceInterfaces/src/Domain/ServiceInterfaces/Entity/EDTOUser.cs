/*
 * Data contract named User that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "User")]
    public class EDTOUser
    {
    }
}
