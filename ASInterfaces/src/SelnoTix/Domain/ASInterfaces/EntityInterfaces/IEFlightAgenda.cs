/*
 * Holds agenda flights in an ObservableCollection, which raises change events as items are added
 * or removed.
 */
using System.Collections.ObjectModel;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEFlightAgenda
    {
        ObservableCollection<IEFlightAgendaItem> Flights { get; }
    }
}
