/*
 * Declares a lookup of the CustomerCodes that belong to one PPS name.
 */
using SelnoTix.Foundation.BeldeZa.CustomerCodeServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface ICustomerCodeService
    {
        CustomerCodes GetCustomerCodes(string PPSName);
    }
}
