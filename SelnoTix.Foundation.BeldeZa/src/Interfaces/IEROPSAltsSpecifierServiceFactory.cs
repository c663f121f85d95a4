/*
 * Factory contract that supplies an IEROPSAltsSpecifierService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IEROPSAltsSpecifierServiceFactory
    {
        IEROPSAltsSpecifierService GetEROPSAltsSpecifierService();
    }
}
