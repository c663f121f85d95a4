/*
 * Checks the flight agenda in two ways. A schedule saved through the repository from the pilot's
 * manager must read back under the same name and be absent under another name. The calculator must
 * also turn agenda rows into dated flights on their marked weekdays, moving an arrival whose clock
 * time is earlier than departure to the next day.
 */
using System;
using System.Linq;
using ASConfiguration;
using ASFlightAgenda;
using ASFlightAgenda.Entity;
using ASFlightAgenda.Mediator;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>Flight agenda: the schedule saved and read back through the user's manager, and its expansion into dated flights.</summary>
    public class FlightAgendaViewModelsTests : IClassFixture<DomainInstallationFixture>
    {
        public FlightAgendaViewModelsTests(DomainInstallationFixture installation)
        {
        }

        /// <summary>
        /// Builds one agenda row with fixed flight data. Tests vary only the weekday pattern, the
        /// date range and the whole-hour departure and arrival times.
        /// </summary>
        private static EFlightAgendaItem Row(string days, DateTime from, DateTime to, int std, int sta) => new EFlightAgendaItem
        {
            FlightNumber = "ACM101", Aircraft = "OY-ABC", DepartureAirport = "EKCH", ArrivalAirport = "BIKF", Pic = "JDO",
            Days = days, FromDate = from, ToDate = to, Std = TimeSpan.FromHours(std), Sta = TimeSpan.FromHours(sta)
        };

        [Fact]
        public void AgendaIsSavedAndReadBackThroughTheUsersManager()
        {
            var pilot = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
            // As the manager factory makes it (its scan of the loaded assemblies meets WPF types under Mono).
            IMFlightAgendaManager manager = MFlightAgendaManager.CreateManagerInstance((IUserSpecificManagersRepository)EApplication.UserInstance(pilot));
            var repository = manager.GetFlightAgendaRepository();
            var agenda = repository.GetData("");
            // Clearing first lets the single-row assertion below hold whatever an earlier run left
            // under this name.
            agenda.Flights.Clear();
            agenda.Flights.Add(Row("1000100", new DateTime(2026, 12, 14), new DateTime(2026, 12, 20), 22, 2));
            repository.Save(agenda);

            var read = (EFlightAgendaItem)Assert.Single(repository.GetData("").Flights);
            Assert.Equal(("ACM101", "1000100", TimeSpan.FromHours(22)), (read.FlightNumber, read.Days, read.Std));
            // An agenda under another name reads back empty, so the saved schedule belongs to the
            // name given to GetData.
            Assert.Empty(repository.GetData("Winter").Flights);
        }

        [Fact]
        public void RowsExpandOnTheirWeekdaysWithOvernightArrivals()
        {
            var flights = new FlightAgendaCalculator().Calculate(new[]
            {
                Row("1000100", new DateTime(2026, 12, 14), new DateTime(2026, 12, 20), 22, 2), // Mon 14th and Fri 18th
                Row("0-00000", new DateTime(2026, 12, 14), new DateTime(2026, 12, 27), 8, 10), // never
                Row("0000007", new DateTime(2026, 12, 20), new DateTime(2026, 12, 20), 8, 10),
            }).ToList();

            // Only three flights are expected. The row marked never yields none, and the last
            // row's one-day range gives just the 20th. The first row's 22:00 departure with a
            // 02:00 arrival is why its Sta falls on the 15th.
            Assert.Equal(new[] { new DateTime(2026, 12, 14, 22, 0, 0), new DateTime(2026, 12, 18, 22, 0, 0), new DateTime(2026, 12, 20, 8, 0, 0) }, flights.Select(f => f.Std));
            Assert.Equal(new DateTime(2026, 12, 15, 2, 0, 0), flights[0].Sta);
            Assert.Equal(("OY-ABC", "EKCH", "BIKF", "JDO"), (flights[0].Aircraft, flights[0].DepartureAirport, flights[0].ArrivalAirport, flights[0].Pic));
        }
    }
}
