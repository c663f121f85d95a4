using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.ManagerInterfaces.DataReload
{
    public partial interface IMAirportDataAdapter
    {

    }
}
