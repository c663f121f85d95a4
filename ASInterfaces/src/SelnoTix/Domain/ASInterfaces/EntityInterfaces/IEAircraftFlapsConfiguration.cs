/*
 * Declares nothing; it can be used only as a type reference.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEAircraftFlapsConfiguration
    {
    }
}
