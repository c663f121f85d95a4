using System.Collections.Generic;
using System.Linq;
using ASFlightAgenda.Entity;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace ASFlightAgenda
{
    /// <summary>
    /// Expands the agenda's repeating rows into dated flights: one flight per day from the row's
    /// from-date to its to-date (both included) on which the row's weekday pattern operates,
    /// ordered by departure.
    /// </summary>
    public class FlightAgendaCalculator
    {
        public IEnumerable<IEFlightListSpecification> Calculate(IEnumerable<IEFlightAgendaItem> items)
        {
            var flights = new List<EFlightListSpecification>();
            foreach (EFlightAgendaItem item in items.OfType<EFlightAgendaItem>())
            {
                for (var date = item.FromDate.Date; date <= item.ToDate.Date; date = date.AddDays(1))
                {
                    if (!item.OperatesOn(date))
                    {
                        continue;
                    }
                    var std = date + item.Std;
                    var sta = date + item.Sta;
                    if (sta < std)
                    {
                        sta = sta.AddDays(1);
                    }
                    flights.Add(new EFlightListSpecification
                    {
                        FlightNumber = item.FlightNumber,
                        Aircraft = item.Aircraft,
                        DepartureAirport = item.DepartureAirport,
                        ArrivalAirport = item.ArrivalAirport,
                        Pic = item.Pic,
                        Std = std,
                        Sta = sta
                    });
                }
            }
            return flights.OrderBy(f => f.Std).ToList();
        }
    }
}
