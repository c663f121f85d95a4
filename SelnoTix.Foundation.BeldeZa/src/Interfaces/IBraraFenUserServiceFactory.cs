/*
 * Internal factory that hands out an IBraraFenUserService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    internal interface IBraraFenUserServiceFactory
    {
        IBraraFenUserService GetBraraFenUserService();
    }
}
