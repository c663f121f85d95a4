/*
 * Internal factory that hands out an IAMEXSYService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    internal interface IAMEXSYServiceFactory
    {
        IAMEXSYService GetTELREREXService();
    }
}
