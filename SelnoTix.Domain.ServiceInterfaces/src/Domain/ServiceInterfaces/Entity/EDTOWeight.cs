/*
 * Data contract named Weight that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "Weight")]
    public class EDTOWeight
    {
    }
}
