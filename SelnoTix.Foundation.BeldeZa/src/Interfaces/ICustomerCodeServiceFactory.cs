/*
 * Internal factory that hands out an ICustomerCodeService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    internal interface ICustomerCodeServiceFactory
    {
        ICustomerCodeService GetCustomerCodeService();
    }
}
