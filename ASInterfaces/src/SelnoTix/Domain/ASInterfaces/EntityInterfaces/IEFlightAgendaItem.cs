/*
 * An agenda entry with a days string and settable from and to dates.
 */
using System;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightAgendaItem
    {
        string Days { get; set; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
    }
}
