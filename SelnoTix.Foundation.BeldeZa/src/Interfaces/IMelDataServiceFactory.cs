/*
 * Factory contract that builds the MEL data service for a given IUser.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IMelDataServiceFactory
    {
        IMelDataService GetMelDataService(IUser user);
    }
}
