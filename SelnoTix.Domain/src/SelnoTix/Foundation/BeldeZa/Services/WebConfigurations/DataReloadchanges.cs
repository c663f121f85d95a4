/*
 * Plain settable result of a data reload: error flag, error text and whether anything changed.
 */
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces.DataReload;

namespace SelnoTix.Foundation.BeldeZa.Services.WebConfigurations
{
    public class DataReloadChanges : IDataReloadChanges
    {
        public bool IsError { get; set ; }
        public string Error { get; set ; }
        public bool HasChanges { get; set ; }
    }
}
