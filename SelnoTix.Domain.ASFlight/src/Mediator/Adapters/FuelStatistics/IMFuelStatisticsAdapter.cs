/*
 * Contract that returns fuel statistics typed by the IEFuelStatistic interface rather than by a
 * concrete entity class.
 */
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters.FuelStatistics
{
    public interface IMFuelStatisticsAdapter
    {
        IEnumerable<IEFuelStatistic> GetFuelStatistics();
    }

}
