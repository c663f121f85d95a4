/*
 * Data contract named MeteorologicalData that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "MeteorologicalData")]
    public class EDTOMeteorologicalData
    {
    }
}
