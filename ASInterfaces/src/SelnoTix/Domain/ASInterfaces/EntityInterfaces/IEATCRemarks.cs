/*
 * Pairs an ATC remark with its type of flight, which is held as text.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEATCRemarks
    {
        string TypeOfFlight { get; }
        string ATCRemark { get; }
    }
}
