/*
 * Factory handing out token services; they are not disposable.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface ITokenServiceFactory
    {
        ITokenService GetTokenService();
    }
}
