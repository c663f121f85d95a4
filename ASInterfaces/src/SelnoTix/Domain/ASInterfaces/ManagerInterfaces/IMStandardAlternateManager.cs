/*
 * Declares IMStandardAlternateManager as an interface with no members.
 */
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces
{
    public interface IMStandardAlternateManager
    {
    }
}
