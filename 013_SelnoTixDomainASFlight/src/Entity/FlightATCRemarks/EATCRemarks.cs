using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightATCRemarks
{
    /// <summary>
    /// An ATC remark rule of the account (rmk18.csv): the item 18 remark and the type of flight it sets.
    /// </summary>
    public class EATCRemarks : IEATCRemarks
    {
        public string TypeOfFlight { get; set; }
        public string ATCRemark { get; set; }
    }
}
