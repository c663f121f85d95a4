using System;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.EnRouteAlternate;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.EnRouteAlternate;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// Checks an ERA flight against the account's en-route alternates (eraalt.csv) that apply to it.
    /// </summary>
    [UserSpecific]
    public class MEnRouteAlternateManager : IMEnRouteAlternateManager
    {
        private readonly IUser m_User;
        private readonly IMEnRouteAlternateAdapter m_Adapter;

        private MEnRouteAlternateManager(IUser user)
        {
            m_User = user;
            m_Adapter = new MEnRouteAlternateCSVAdapter(user.CurrentAccount.Path.Path);
        }

        public static MEnRouteAlternateManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MEnRouteAlternateManager(owner.User);

        /// <summary>
        /// 0 when the flight needs no en-route alternate or one of its alternates lies within the
        /// ERA handler's criteria (ERA circle, runway length); 1 when none does.
        /// </summary>
        public int IsEnRouteAlternateValid(IEFlightSpecification flightSpecification, IEERAHandler eraHandler)
        {
            var flightSpec = flightSpecification as EFlightSpecification;
            if (flightSpec == null || !flightSpec.IsERAFlight)
                return 0;
            var airportManager = AirportManager.GetInstance(DateTime.UtcNow, m_User);
            var airports = new EEnRouteAlternateMatcher(m_Adapter.GetEnRouteAlternates()).GetMatches(flightSpec)
                .SelectMany(r => r.Airports).Distinct().Select(a => airportManager.GetAirportByICAO(a)).Where(a => a != null).ToList();
            return airports.Count > 0 && eraHandler.GetUserERAAirports(airports).Any() ? 0 : 1;
        }
    }
}
