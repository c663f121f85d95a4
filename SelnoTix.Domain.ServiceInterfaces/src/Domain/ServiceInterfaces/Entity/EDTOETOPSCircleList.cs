/*
 * Data contract named ETOPSCircleList that declares no data members.
 */
using System.Runtime.Serialization;

namespace SelnoTix.Domain.ServiceInterfaces.Entity
{
    [DataContract(Name = "ETOPSCircleList")]
    public class EDTOETOPSCircleList
    {
    }
}
