/*
 * A title and information text pair, as listed in IEAircraftATCInfo.OtherInfo.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEATCOtherInfo
    {
        string Title { get; }
        string Information { get; }
    }
}
