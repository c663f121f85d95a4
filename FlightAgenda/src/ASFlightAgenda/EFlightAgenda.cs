using System.Collections.ObjectModel;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace ASFlightAgenda.Entity
{
    /// <summary>The flight agenda of an account: its repeating flights, kept under a name ("" for the account's own).</summary>
    public class EFlightAgenda : IEFlightAgenda
    {
        public EFlightAgenda(string name)
        {
            Name = name ?? string.Empty;
            Flights = new ObservableCollection<IEFlightAgendaItem>();
        }

        public string Name { get; }

        public ObservableCollection<IEFlightAgendaItem> Flights { get; }
    }

    /// <summary>One dated flight of the agenda, as uploaded to the flight list.</summary>
    public class EFlightListSpecification : IEFlightListSpecification
    {
        public string FlightNumber { get; set; }
        public string Aircraft { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string Pic { get; set; }
        public System.DateTime Std { get; set; }
        public System.DateTime Sta { get; set; }
    }
}
