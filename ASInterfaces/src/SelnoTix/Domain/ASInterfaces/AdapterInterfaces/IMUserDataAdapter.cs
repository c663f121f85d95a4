/*
 * Holds user data that raises DataChanged, can be cleaned, and carries a replaceable reload
 * strategy.
 */
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload;
using System;

namespace SelnoTix.Domain.ASInterfaces.AdapterInterfaces
{
    public interface IMUserDataAdapter
    {
        event EventHandler DataChanged;
        void Clean();
        IMDataReloadStrategy ReloadStrategy { get; set; }
    }
}
