/*
 * Factory contract that supplies an IControlPanelService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IControlPanelServiceFactory
    {
        IControlPanelService GetControlPanelService();
    }
}
