/*
 * An empty contract used only as a named type.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IERunway
    {
    }
}
