/*
 * Data contract named CruiseProfile that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "CruiseProfile")]
    public class EDTOCruiseProfile
    {
    }
}
