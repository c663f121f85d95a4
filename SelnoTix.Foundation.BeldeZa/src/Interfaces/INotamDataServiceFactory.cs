/*
 * Factory contract that supplies an INotamDataService without needing a user.
 */
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface INotamDataServiceFactory
    {
        INotamDataService GetNotamDataService();
    }
}
