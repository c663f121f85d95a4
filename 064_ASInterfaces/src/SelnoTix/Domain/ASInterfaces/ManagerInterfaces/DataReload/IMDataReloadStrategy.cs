namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload
{
    public interface IMDataReloadStrategy
    {
    }
}
