/*
 * Reports the outcome of a data reload: an error flag with its message, and whether anything
 * changed.
 */
namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces.DataReload
{
    public interface IDataReloadChanges
    {
        bool IsError { get; set; }
        string Error { get; set; }
        bool HasChanges { get; set; }
    }
}
