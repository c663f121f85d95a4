/*
 * Raises DataChanged with the standard EventHandler signature and offers a Clean call.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload
{
    public interface IMDataReloadStrategy
    {
        event EventHandler DataChanged;
        void Clean();
    }
}
