/*
 * Data contract named WaypointData that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "WaypointData")]
    public class EDTOWaypointData
    {
    }
}
